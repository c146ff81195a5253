// Stand-in for DOTween's other namespaces, which the scripts only name in a using (DG.Tweening.Core is
// declared by EaseCurves, DG by DG.Tweening).
namespace DG.Tweening.Plugins.Options
{
}
