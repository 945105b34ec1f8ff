/// <summary>
/// Dialog for one relation between two tables of a DataSet. SetRelation fills the table lists and,
/// when given an existing relation, copies its name, parent table, rules and column pairs into the
/// form. CreateRelatioin turns the form's choices into a DataRelation with constraints, hands it to
/// the editor, then sets the rules on its foreign key constraint. ReplaceRelation swaps an old
/// relation for one built from the form.
/// </summary>
internal class RelationForm: FSOTVLYILG
{
    public RelationForm()
    {
        var resources = new System.Resources.ResourceManager(FSOTVLYILI.CFUWIWDCBL(34313), typeof(Lormenix.Data.Design.Initializer).Assembly);
        Text = resources.GetString(FSOTVLYILI.CFUWIWDCBL(34333));
    }

    public void SetRelation(System.Data.DataSet dataSet, System.Data.DataRelation relation)
    {
        childTable.Enabled = true;
        childTable.SelectedIndexChanged += SetChildColumns;

        // Only the first two tables are used, so the DataSet needs at least two, or indexing
        // Tables[1] throws.
        SetDataTable(dataSet.Tables[0]);
        AddDataTables(childTable, dataSet.Tables[1]);

        // A null relation means a new one: the form keeps only the table lists, and ok is not
        // re-evaluated here.
        if (relation == null)
        {
            return;
        }

        ConstraintName = relation.RelationName;
        parentTable.SelectedItem = relation.ParentTable.TableName;

        SetRules(relation.ChildKeyConstraint);

        // i walks ChildColumns in step with ParentColumns, so parent (Id, Code) and child
        // (OrderId, OrderCode) give rows Id/OrderId and Code/OrderCode.
        int i = 0;
        foreach (System.Data.DataColumn column in relation.ParentColumns)
        {
            var row = new[] { column.ColumnName, relation.ChildColumns[i++].ColumnName };

            columns.Rows.Add(row);
        }

        ok.Enabled = IsDataValid();
    }

    private void SetChildColumns(object sender, System.EventArgs e)
    {
        var childTable = dataSet.Tables[(string)this.childTable.SelectedItem];

        AddTableColumns(childTable, fkColumns.Items);
    }

    public System.Data.DataRelation CreateRelatioin(FSOTVLYILA editor)
    {
        System.Data.DataColumn[] parent;
        System.Data.DataColumn[] child;
        CreateDataColumns(out parent, out child);

        // The true argument creates constraints, so ChildKeyConstraint exists for the rule
        // settings below.
        var relation = new System.Data.DataRelation(ConstraintName, parent, child, true);
        editor.AddReleation(relation);

        var fkc = relation.ChildKeyConstraint;

        // Index 1 selects Cascade; every other index, including -1, gives None.
        fkc.AcceptRejectRule = accept.SelectedIndex == 1 ? System.Data.AcceptRejectRule.Cascade : System.Data.AcceptRejectRule.None;
        fkc.DeleteRule = GetRule(delete);
        fkc.UpdateRule = GetRule(update);

        return relation;
    }

    public void ReplaceRelation(FSOTVLYILA editor, System.Data.DataRelation oldRelation)
    {
        // The old relation leaves the editor before the new one is built and added.
        editor.RemoveRelation(oldRelation);
        CreateRelatioin(editor);
    }
}
