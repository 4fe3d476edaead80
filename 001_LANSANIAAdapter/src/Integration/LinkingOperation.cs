/*
 * Modes for linking requests; Assert and Recommend alias LinkToExisting and AddNewWithHint.
 */
namespace LANSANIA.Adapter.Integration
{
	public enum LinkingOperation
	{
		LinkToExisting,
		Assert = LinkToExisting,
		AddNew,
		AddNewWithHint,
		Recommend = AddNewWithHint,
	}
}
