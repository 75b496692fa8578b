//The clips under Resources/Sounds that SoundManager.PlaySound loads
public enum AudioClips {
	/// <summary>
	/// Each member's name is the file name looked up, since Scene.Clip loads "Sounds/" plus the
	/// name.
	/// </summary>
	ObjectiveComplete,
	LevelComplete,
	LevelFailed
}
