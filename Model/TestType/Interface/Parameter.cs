/*
 * Labelled list of test parameter entries; the constructor creates the empty list and takes the
 * label from the Model resources.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{
  public class Parameter : IParameter
  {
    public string Label { get; set; }
    public string Note { get; set; }

    #region Parameter List
    public List<IParameterObject> ParametersObjects { get; set; }
    #endregion

    public Parameter()
    {
      ParametersObjects = new List<IParameterObject>();
      Label=Model.Properties.Resources.LabelTestParameters;
    }



  }
}
