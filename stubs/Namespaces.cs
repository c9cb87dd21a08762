// Stand-ins for the namespaces that the scripts import and use nothing from; each needs a type to be seen.
namespace UnityEngine.SceneManagement { internal class Empty { } }
namespace UnityEngine.UI { internal class Empty { } }
namespace DalnoRa.Core.MiniJSON { internal class Empty { } }
