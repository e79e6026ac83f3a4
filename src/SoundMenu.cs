/// <summary>
/// Button sounds of the menu, as EffectSoundMenu.PlayMusic takes them.
/// </summary>
public enum SoundMenu
{
	BUTTON_CLICK = 0,
	BUTTON_BUY = 1
}
