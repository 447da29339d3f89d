/*
 * Three status bar behaviors, from ignoring it to respecting it fully.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

}
