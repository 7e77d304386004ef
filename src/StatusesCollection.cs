/*
 * Sets up the base lookup collection for statuses, naming tblStatus, its key statusID, display
 * column statusDescription, parameter names and the three status queries, before calling Refresh.
 */
namespace TelreRo.HomeManager.DAL
{
	public class StatusesCollection : LookupFieldManagerCollection
	{
		public StatusesCollection()
		{
			LookupField lookupField = new LookupField();
			lookupField.KeyFieldName = "statusID";
			lookupField.ForeignKeyFieldName = "status_ID";
			lookupField.ValueFieldName = "statusDescription";
			lookupField.TableName = "tblStatus";
			lookupField.KeyParameterName = "parStatusID";
			lookupField.ValueParameterName = "parStatusDescription";
			LookupField = lookupField;
			InsertCommand = "qryInsertStatus";
			EditCommand = "qryEditStatus";
			DeleteCommand = "qryDeleteStatus";
			Refresh();	
		}
	}
}
