// Placeholders for libraries the scripts import and use nothing from (TouchScript,
// Master Audio, Save Game Free): one empty type each, so that their namespaces exist.
namespace TouchScript.Tap
{
	public class TapPlaceholder
	{
	}
}

namespace DarkTonic.MasterAudio
{
	public class MasterAudioPlaceholder
	{
	}
}

namespace BayatGames.SaveGameFree.Examples
{
	public class SaveGamePlaceholder
	{
	}
}
