/*
 * Data-bundle schema keyed by VariableName, holding a description, a DesignerVariables.Operation
 * and string operands A, B and C.
 */
using UnityEngine;

[DataBundleClassAttribute]
public class DesignerVariablesSchema {

    [DataBundleKeyAttribute(ColumnWidth = 200)]
    public string VariableName;
    [DataBundleFieldAttribute(ColumnWidth = 200)]
    public string description;
    [DataBundleFieldAttribute(ColumnWidth = 200)]
    public DesignerVariables.Operation operation;
    [DataBundleFieldAttribute(ColumnWidth = 200)]
    public string A;
    [DataBundleFieldAttribute(ColumnWidth = 200)]
    public string B;
    [DataBundleFieldAttribute(ColumnWidth = 200)]
    public string C;

}
