/*
 * A generic internal class with only an empty constructor and no members.
 */
namespace QuataVia.Client.Dongle
{
	internal class ReadOnlyMemory<T>
	{
		public ReadOnlyMemory()
		{
		}
	}
}
