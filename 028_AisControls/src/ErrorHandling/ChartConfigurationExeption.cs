/*
 * Exception for chart configuration errors; both constructors pass the message and optional inner
 * exception straight to Exception.
 */
using System;

namespace AisControls.ErrorHandling
{
  public class ChartConfigurationExeption: Exception
  {
    public ChartConfigurationExeption(string Message) : base(Message) { }
    
    public ChartConfigurationExeption(string Message, Exception InnerException ) : base(Message, InnerException) { }
  }
}
