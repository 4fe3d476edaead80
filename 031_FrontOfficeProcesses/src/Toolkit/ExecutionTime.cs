/*
 * Measures elapsed wall-clock time for a whole run and for a series of repeated steps, and formats
 * the results as text. Each StartStep/EndStep pair adds its interval to a running sum and counts
 * one step, while EndProcess records the time since construction. ToString picks its format from
 * whether any step was started and from the steps-only flag.
 */
using System;

namespace FrontOffice.Processes.Toolkit
{
	/// <summary>
	/// Zeiterfassung
	/// </summary>
	public class ExecutionTime
	{

		private DateTime startDate;
		private TimeSpan processDuration;
		private DateTime startStep;
		private TimeSpan stepDuration;
		private int stepCount;
		
		private bool hasSteps;
		private bool stepsOnly;
	

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ExecutionTime()
		{
			this.startDate = DateTime.Now;
			this.stepCount = 0;
			this.hasSteps = false;
			this.stepsOnly = false;
			this.processDuration = new TimeSpan(0);
			this.stepDuration = new TimeSpan(0);
		}

		
		/// <summary>
		/// Konstruktor
		/// </summary>
		public ExecutionTime(bool StepsOnly)
		{
			this.startDate = DateTime.Now;
			this.stepCount = 0;
			this.hasSteps = false;
			this.stepsOnly = StepsOnly;
			this.processDuration = new TimeSpan(0);
			this.stepDuration = new TimeSpan(0);
		}
		

		/// <summary>
		/// Beendet die Gesamtlaufzeit
		/// </summary>
		public void EndProcess()
		{
			DateTime tempDate = DateTime.Now;
			this.processDuration = tempDate - this.startDate;
		}

		
		/// <summary>
		/// Startet einen einzelnen Durchlauf
		/// </summary>
		public void StartStep()
		{
			this.stepCount ++;
			this.hasSteps = true;
			this.startStep = DateTime.Now;
		}


		/// <summary>
		/// Beendet einen einzelnen Durchlauf
		/// </summary>
		public void EndStep()
		{
			DateTime tempDate = DateTime.Now;
			// Intervals add up, so after three steps of 1 s each stepDuration is 3 s.
			this.stepDuration = this.stepDuration + (tempDate - this.startStep);
		}


		/// <summary>		
		/// Gibt einen formatierten String mit den Laufzeiten zurück
		/// </summary>
		public override string ToString()
		{
			string returnString;

			if (this.hasSteps == false)
			{
				// processDuration stays zero until EndProcess is called, so before that this reads
				// "Total: 00:00:00".
				returnString = "Total: " + this.processDuration.ToString() ;
			}
			else
			{
				if (this.stepsOnly == true)
				{
					if (this.stepCount > 0)
					{
						// The average divides the total ticks by the step count: 4 steps summing 2
						// s give 20,000,000 / 4 = 5,000,000 ticks, shown as 0.5 s.
						returnString = "Steps(" + this.stepCount.ToString() + "): " + this.stepDuration.ToString() + " AVG: " + (Convert.ToString(new TimeSpan(this.stepDuration.Ticks / (long) this.stepCount))) ;
					}
					else {returnString = "No Steps";}
				}
				else {returnString = "Steps(" + this.stepCount.ToString() + "): " + this.stepDuration.ToString() + " Total: " + this.processDuration.ToString() ;}
			}

			return returnString;
		}

	}

}
