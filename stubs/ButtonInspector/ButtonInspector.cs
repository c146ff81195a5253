// Stand-in for the Button Inspector tool (BasicTools.ButtonInspector): the scripts only name the namespace in a using.
namespace BasicTools.ButtonInspector
{
}
