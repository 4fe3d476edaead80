using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Indicates the progress of the processing of a message by the collaboration.
	/// </summary>
	[Serializable]
	public struct ProcessExecutionProgress
	{
		/// <summary>
		/// All counts are stored exactly as given. Nothing enforces that the current value is at
		/// most the total or that values are non-negative.
		/// </summary>
		private int totalSteps;
		private int currentStep;
		private int totalItems;
		private int currentItem;
		private string itemDescription;
		private string stepDescription;

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		public ProcessExecutionProgress(int currentItem)
			: this(currentItem, 0, 1, 1, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		/// <param name="itemDescription">A description of the current item that has been processed.</param>
		public ProcessExecutionProgress(int currentItem, string itemDescription)
			: this(currentItem, 0, 1, 1, itemDescription, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		/// <param name="totalItems">The total number of items to process.</param>
		public ProcessExecutionProgress(int currentItem, int totalItems)
			: this(currentItem, totalItems, 1, 1, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		/// <param name="totalItems">The total number of items to process.</param>
		/// <param name="itemDescription">A description of the current item that has been processed.</param>
		public ProcessExecutionProgress(int currentItem, int totalItems, string itemDescription)
			: this(currentItem, totalItems, 1, 1, itemDescription, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		/// <param name="totalItems">The total number of items to process.</param>
		/// <param name="currentStep">The current step of the process that has been executed.</param>
		/// <param name="totalSteps">The total number of steps within the process.</param>
		public ProcessExecutionProgress(int currentItem, int totalItems, int currentStep, int totalSteps)
			: this(currentItem, totalItems, currentStep, totalSteps, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		/// <param name="totalItems">The total number of items to process.</param>
		/// <param name="currentStep">The current step of the process that has been executed.</param>
		/// <param name="totalSteps">The total number of steps within the process.</param>
		/// <param name="itemDescription">A description of the current item that has been processed.</param>
		public ProcessExecutionProgress(int currentItem, int totalItems, int currentStep, int totalSteps, string itemDescription)
			: this(currentItem, totalItems, currentStep, totalSteps, itemDescription, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the ProcessExecutionProgress class.
		/// </summary>
		/// <param name="currentItem">The current item that has been processed.</param>
		/// <param name="totalItems">The total number of items to process.</param>
		/// <param name="currentStep">The current step of the process that has been executed.</param>
		/// <param name="totalSteps">The total number of steps within the process.</param>
		/// <param name="itemDescription">A description of the current item that has been processed.</param>
		/// <param name="stepDescription">A description of the current step.</param>
		public ProcessExecutionProgress(int currentItem, int totalItems, int currentStep, int totalSteps, string itemDescription, string stepDescription)
		{
			// The argument order is items before steps, but the fields are assigned steps first.
			// Both orders name the same values, so only the parameter names matter here.
			this.totalSteps = totalSteps;
			this.currentStep = currentStep;
			this.totalItems = totalItems;
			this.currentItem = currentItem;
			// A null description renders as empty in ToString, because string concatenation treats
			// null as the empty string.
			this.itemDescription = itemDescription;
			this.stepDescription = stepDescription;
		}

		#region Properties

		/// <summary>
		/// Total number of steps within the process.
		/// </summary>
		/// <value>The total number of steps of the procesess</value>
		public int TotalSteps
		{
			get
			{
				return totalSteps;
			}
		}

		/// <summary>
		/// The current step of the process that has been executed.
		/// </summary>
		/// <value>The current step of the process.</value>
		public int CurrentStep
		{
			get
			{
				return currentStep;
			}
		}

		/// <summary>
		/// The total number of items to process.
		/// </summary>
		/// <value>The total number of items.</value>
		public int TotalItems
		{
			get
			{
				return totalItems;
			}
		}

		/// <summary>
		/// The current item that has been processed.
		/// </summary>
		/// <value>The current item of the process.</value>
		public int CurrentItem
		{
			get
			{
				return currentItem;
			}
		}

		/// <summary>
		/// A description of the current item that has been processed.
		/// </summary>
		/// <value>The description of the current item.</value>
		public string ItemDescription
		{
			get
			{
				return itemDescription;
			}
		}

		/// <summary>
		/// A description of the current step.
		/// </summary>
		/// <value>The description of the current step.</value>
		public string StepDescription
		{
			get
			{
				return stepDescription;
			}
		}
		#endregion

		#region Methods that have to be overriden

		/// <summary>
		/// Gets the formated error string which corresponds to the 'CurrentStep', 'TotalSteps', 'StepDescription',
		/// 'CurrentItem', 'TotalItems' and 'ItemDescription' values.
		/// </summary>
		/// <returns>The formatted error string.</returns>
		public override string ToString()
		{
			// Steps are written before items. For example, step 2 of 3 "Load" with item 5 of 10
			// "Order" renders as "2/3 Load - 5/10;Order".
			return currentStep.ToString() + "/" + totalSteps.ToString() + " " + stepDescription + " - " +
				currentItem.ToString() + "/" + totalItems.ToString() + ";" + itemDescription;
		}
		#endregion
	}
}
