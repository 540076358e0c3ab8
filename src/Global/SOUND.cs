namespace BO.Global
{
	/// <summary>
	/// Sound clips, loaded by SoundMgr as Sound/<name>.
	/// </summary>
	public enum SOUND
	{
		BGM,
		BGM_FEVER,
		BGM_MINI,
		BTN,
		CHANGE_SKIN,
		GET_JEWEL,
		GET_SKIN,
		POPUP_CLOSE,
		POPUP_OPEN,
		SFX_CHEER,
		SLIDE_CHANGE,
		SLIDE_IN,
		SLIDE_OUT,
	}
}
