// Stand-in for Boomlagoon JSON (Boomlagoon.JSON): the scripts only name the namespace in a using.
namespace Boomlagoon.JSON
{
}
