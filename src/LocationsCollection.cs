/*
 * Sets up the base lookup collection for locations, naming tblLocation, its key LocationID,
 * display column Description, parameter names and the three location queries, before calling
 * Refresh.
 */
namespace TelreRo.HomeManager.DAL
{
	public class LocationsCollection : LookupFieldManagerCollection
	{
		public LocationsCollection()
		{
			LookupField lookupField = new LookupField();
			lookupField.KeyFieldName = "LocationID";
			lookupField.ForeignKeyFieldName = "Location_ID";
			lookupField.ValueFieldName = "Description";
			lookupField.TableName = "tblLocation";
			lookupField.KeyParameterName = "parLocationID";
			lookupField.ValueParameterName = "parDescription";
			LookupField = lookupField;
			InsertCommand = "qryInsertLocation";
			EditCommand = "qryEditLocation";
			DeleteCommand = "qryDeleteLocation";
			Refresh();
		}
	}
}
