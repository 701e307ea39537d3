// Own namespaces that files only import (nothing is used from them): declared empty so the using directives stand.
namespace AppUtils { }
namespace LibCore { }
namespace Trigger { }
namespace Trigger_Action { }
namespace Trigger_Condition { }
namespace Trigger_Common { }
namespace C2GNetwork { }
namespace protocol { }
namespace Network { }
namespace dorvaVik.Framework { }
namespace dorvaVik.Unity { }
namespace dorvaVik.Tools { }

namespace Game.UI
{
	/// <summary>
	/// Only named by an unused alias (SoundSetting) in two skill files.
	/// </summary>
	public class BoardSound
	{
	}
}
