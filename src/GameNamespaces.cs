// The game's own namespaces that scripts name in a using and take nothing from.
namespace Common { }
namespace NetData { }
namespace GTLIB2 { }
namespace csTool { }
namespace c_Common { }
namespace FingerSoccerLibrary { }
namespace velodrome { }
namespace Cid { }
namespace TownsSDK { }
namespace GF.UI { }
