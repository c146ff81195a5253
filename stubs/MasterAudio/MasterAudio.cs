// Stand-in for Master Audio (DarkTonic.MasterAudio): the scripts only name the namespace in a using.
namespace DarkTonic.MasterAudio
{
}
