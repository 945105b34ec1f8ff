// Stand-in for the JalraVik math library function call record (JalraVik.TExprRec): the evaluated arguments and the result of one user function call.
namespace JalraVik
{
	public class TExprRec
	{
		public TExprRec(TValueRec[] args)
		{
			Args = args;
			Res = new TValueRec();
		}

		public TValueRec[] Args { get; }

		public TValueRec Res { get; }
	}
}
