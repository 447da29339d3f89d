/// <summary>
/// Byte-sized menu screens; Main is zero, so it is the default value.
/// </summary>
public enum MenuStates : byte
{
	Main,
	Market,
	Charecter,
	InApp,
	Settings,
	StartGame,
	Credits
}
