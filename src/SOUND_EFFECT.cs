/// <summary>
/// Effect ids for GamePlayController.SetViewEffect beside the skills' 0 to 3.
/// </summary>
public class SOUND_EFFECT
{
	public const int warning = 4;
}
