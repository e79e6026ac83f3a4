// Stand-ins for outside libraries: the two text-label components EvmeTo.LabelGui and BaPK.LabelGui
// (setText, then Build shows the text), and the ad bridge BridgeHelper (records, shows no ad).
using UnityEngine;

/// What both label libraries' LabelGui do here.
public abstract class LabelGuiStandIn : MonoBehaviour
{
	public string text = "";
	[SerializeField] string shownText = "";

	public void setText(string value) { text = value ?? ""; }

	/// Makes the label show the text last set.
	public void Build() { shownText = text; }

	/// The text shown since the last Build().
	public string shown { get { return shownText; } }
}

namespace EvmeTo
{
	public class LabelGui : LabelGuiStandIn { }
}

namespace BaPK
{
	public class LabelGui : LabelGuiStandIn { }
}

/// The ad bridge: records the requested state, shows no ad.
public static class BridgeHelper
{
	public static bool adVisible;
	public static bool adTop;

	public static void setAdVisibility(bool visible, bool top)
	{
		adVisible = visible;
		adTop = top;
	}
}
