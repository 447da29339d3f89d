// Stand-in for Prime31's P31Error (an error answer from a plugin); only what src/ calls.
namespace Prime31
{
	public class P31Error
	{
		public string message { get; private set; }

		internal P31Error(string message)
		{
			this.message = message;
		}

		public override string ToString()
		{
			return message;
		}
	}
}
