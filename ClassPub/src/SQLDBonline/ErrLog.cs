/*
 * Declares an ErrLog class whose only member is an empty constructor.
 */
namespace ClassPub.SQLDBonline
{
	public class ErrLog
	{
		public ErrLog()
		{
		}
	}
}
