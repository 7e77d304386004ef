/*
 * Checks the pick lists against a fresh database: inserts, edits and deletes through one list must
 * show up in a newly created list, and LookupField equality must rest on the key and value column
 * name alone.
 */
using System;
using TelreRo.HomeManager.DAL;
using Xunit;

namespace TelreRo.HomeManager.Tests
{
	public class LookupFieldTests
	{
		[Theory]
		[InlineData(typeof(LocationsCollection))]
		[InlineData(typeof(StatusesCollection))]
		public void PickListKeepsWhatIsInsertedEditedAndDeleted(Type listType)
		{
			TestDatabase.Create();
			var list = (LookupFieldManagerCollection)Activator.CreateInstance(listType);
			list.Insert(new LookupField { Text = "Kitchen" });
			list.Insert(new LookupField { Text = "Garage" });
			// The table gives the keys, so in a fresh database Garage, inserted second, is
			// expected at index 1 with key 2.
			var garage = list[1];
			garage.Text = "Attic";
			list.Edit(garage);
			list.Delete(list[0]);

			var reloaded = (LookupFieldManagerCollection)Activator.CreateInstance(listType);
			Assert.Single(reloaded);
			Assert.Equal(2, reloaded[0].Value);
			Assert.Equal("Attic", reloaded[0].Text);
			// These are different instances, yet they are equal because Equals compares key and
			// value column only.
			Assert.Equal(garage, reloaded[0]);
		}

		[Fact]
		public void EqualsComparesKeyAndValueColumnOnly()
		{
			var field = new LookupField { Value = 1, ValueFieldName = "Description", Text = "Kitchen", TableName = "tblLocation" };
			var sameKey = new LookupField { Value = 1, ValueFieldName = "Description", Text = "Attic", TableName = "tblOther" };
			Assert.Equal(field, sameKey);
			Assert.Equal(field.GetHashCode(), sameKey.GetHashCode());
			Assert.NotEqual(field, new LookupField { Value = 2, ValueFieldName = "Description" });
			Assert.NotEqual(field, new LookupField { Value = 1, ValueFieldName = "statusDescription" });
			Assert.False(field.Equals(null));
		}
	}
}
