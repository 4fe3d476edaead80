using System;
using System.Xml.Serialization;

namespace LANSANIA.Web.WebService.Data {

  /// <summary>
  /// Progress snapshot with a step counter and an item counter. Values are stored as given, with no
  /// range or ordering checks.
  /// </summary>
  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]

  public class GlobalExecutionProgress {

    int totalSteps;
    int currentStep;
    int totalItems;
    int currentItem;
    String itemDescription;
    String stepDescription;

    /// <summary>For XmlSerializer, which fills the properties.</summary>
    public GlobalExecutionProgress() {}

    /// <summary>
    /// The argument order, item pair before step pair, differs from the field order; callers must
    /// not swap them.
    /// </summary>
    public GlobalExecutionProgress(int currentItem, int totalItems, int currentStep, int totalSteps, 
        String itemDescription, String stepDescription) {
      this.totalSteps = totalSteps;
      this.currentStep = currentStep;
      this.totalItems = totalItems;
      this.currentItem = currentItem;
      this.itemDescription = itemDescription;
      this.stepDescription = stepDescription; 
    }
    
    /// <summary>
    /// Total number of steps to be performed.
    /// </summary>
    public Int32 TotalSteps {
      get { return totalSteps; } 
      set {totalSteps = value; }
    }

    /// <summary>
    /// Current step number to be performed.
    /// </summary>
    public Int32 CurrentStep {
      get { return currentStep; } 
      set {currentStep = value; }
    }
    
    /// <summary>
    /// Total number of items to be processed.
    /// </summary>
    public Int32 TotalItems {
      get { return totalItems; } 
      set {totalItems = value; }
    }

    /// <summary>
    /// Current item number being processed.
    /// </summary>
    public Int32 CurrentItem {
      get { return currentItem; } 
      set {currentItem = value; }
    }

    /// <summary>
    /// Description of the current item being processed.
    /// </summary>
    public String ItemDescription {
      get { return itemDescription; } 
      set {itemDescription = value; }
    }

    /// <summary>
    /// Description of the step being currently executed.
    /// </summary>
    public String StepDescription {
      get { return stepDescription; } 
      set {stepDescription = value; }
    }

    /// <summary>
    /// Example: step 2 of 5 "Load", item 3 of 10 "a.xml" gives "2/5 Load - 3/10;a.xml".
    /// </summary>
    public override string ToString() {
      return currentStep.ToString() + "/" + totalSteps.ToString() + " " + stepDescription +
          " - " + currentItem.ToString() +"/" + totalItems.ToString() + ";" + itemDescription;  
    }
  }
}
