// Stand-in for ootii Message Dispatcher (com.ootii.Messages): the scripts only name the namespace in a using.
namespace com.ootii.Messages
{
}
