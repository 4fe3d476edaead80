/*
 * Bit flags meant to be combined with OR; each nonzero value is a distinct power of two.
 */
namespace LANSANIA.Server.Core
{
    using System;

    [Flags()]
    internal enum AdvancedSettings
    {
        NOSETTINGS = 0,
        DONTENCRYPT = 1,
        TRACE = 2,
        DEBUG = 4,
        BASELOG = 8,
        CREATEADMIN = 16,
    }
}
