/*
 * Tells whether a string is usable as a file system path by asking the runtime to expand it,
 * without checking that anything exists there.
 */
using System;
using System.IO;

namespace LANSANIA.Clients.Spi.Helpers
{
  internal class Tools
  {
    #region constructors

    private Tools() {}

    #endregion

    #region functions

    internal static bool IsPathValid(string path)
    {
      if (path == null || path.Trim().Length == 0)
      {
        return false;
      }

      // Only these four exception types turn into false; any other exception from GetFullPath
      // propagates to the caller.
      try
      {
        // throws exception when the path contains a invalid character ...
        System.IO.Path.GetFullPath(path);
        return true;
      }
      catch(ArgumentException) {}
      catch (System.Security.SecurityException) {}
      catch (NotSupportedException) {}
      catch (System.IO.PathTooLongException) {}

      return false;
    }

    #endregion

  }
}
