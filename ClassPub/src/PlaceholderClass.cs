/*
 * Declares two classes whose only members are empty parameterless constructors.
 */
namespace ClassPub
{
	public class PlaceholderClass
	{
		public PlaceholderClass()
		{
		}
	}

	public class PublicPrint
	{
		public PublicPrint()
		{
			
		}
	}
}
