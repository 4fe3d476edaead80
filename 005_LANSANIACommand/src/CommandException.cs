/*
 * Defines the error kinds the tool reports and an exception that carries one of them. Unless a
 * message is passed in, the message is read from the string resources under the enum member's
 * name, so a missing resource gives an empty message.
 */
using System;

namespace LANSANIA.Command
{
	/// <summary>
	/// Enumartion für identifikation des Fehlertyps
	/// </summary>
	public enum CommandErrorTypes
	{
		UnknownError = 0,
		RuntimeError,
		IntegrationServerDown,
		IntegrationServerSuspended,
		IntegrationServerStopped,
		IntegrationServerNotStarted,
		ParameterMissing

	}

    /// <summary>
	/// CommandException Klasse
	/// </summary>
	public class CommandException : Exception
	{
		private CommandErrorTypes errorType;
		
		internal CommandException(CommandErrorTypes errorType) : base (SetMessage(errorType))
		{
			this.errorType = errorType;
		}

        internal CommandException (CommandErrorTypes errorType, Exception inner) : base (SetMessage(errorType), inner)
		{
			this.errorType = errorType;
		}

		/// <summary>
		/// Keeps the caller's text as the message instead of doing a resource lookup.
		/// </summary>
		internal CommandException (CommandErrorTypes errorType, string message) : base (message)
		{
			this.errorType = errorType;
		}

		/// <summary>
		/// Get method for the error type of the exception
		/// </summary>
		public CommandErrorTypes ErrorType
		{
			get
			{
				return this.errorType;
			}
		}

		/// <summary>
		/// Each named member maps to the resource key equal to its name, so ParameterMissing reads
		/// the "ParameterMissing" string. A value outside the enum, such as a cast integer, falls
		/// back to the "CommandErrorTypes.Default" key.
		/// </summary>
		private static string SetMessage (CommandErrorTypes errorType)
		{
            switch (errorType)
            {
                case CommandErrorTypes.UnknownError:
                case CommandErrorTypes.RuntimeError:
                case CommandErrorTypes.IntegrationServerDown:
                case CommandErrorTypes.IntegrationServerSuspended:
                case CommandErrorTypes.IntegrationServerStopped:
                case CommandErrorTypes.IntegrationServerNotStarted:
                case CommandErrorTypes.ParameterMissing:
                    return Resources.Res.GetString(errorType.ToString());
                default:
                    return Resources.Res.GetString("CommandErrorTypes.Default");
            }
		}

	}
}
