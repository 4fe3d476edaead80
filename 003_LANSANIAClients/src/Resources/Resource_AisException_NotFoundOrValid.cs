/*
 * Supplies the "AisException.NotFoundOrValid" text; the static GetString formats with one
 * argument.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisException_NotFoundOrValid : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisException.NotFoundOrValid", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisException.NotFoundOrValid");
		}
		public string GetResource(params object[] args)
		{
			// A null array falls back to the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisException.NotFoundOrValid");
			}
			else
			{
				return ResourceFormatter.GetString("AisException.NotFoundOrValid",args);
			}
		}
	}
}
