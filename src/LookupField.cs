/*
 * Holds one lookup value and its text together with the table, column and parameter names that
 * describe where such values are stored. Equality and hashing use only Value and ValueFieldName,
 * so entries from the same lookup column compare by value alone.
 */
namespace TelreRo.HomeManager.DAL
{
	using TelreRo.Common;

	public class LookupField
	{
		private string tablename;
		private string valuefieldname;
		private string keyfieldname;
		private string foreignkeyfieldname;
		private int val;
		private string text;
		private string keyparametername;
		private string valueparametername;

		public LookupField()
		{
		}
		
		public int Value
		{
			get {return val;}
			set 
			{
				val=value;
			}
		}

		public string Text
		{
			get {return text;}
			set 
			{
				text=value;
			}
		}
		
		public string TableName
		{
			get {return tablename;}
			set 
			{
				tablename=value;
			}
		}

		public string ValueFieldName
		{
			get {return valuefieldname;}
			set 
			{
				valuefieldname=value;
			}
		}
		
		public string KeyFieldName
		{
			get {return keyfieldname;}
			set 
			{
				keyfieldname=value;
			}
		}

		public string ForeignKeyFieldName
		{
			get {return foreignkeyfieldname;}
			set 
			{
				foreignkeyfieldname=value;
			}
		}
		
		public string KeyParameterName
		{
			get {return keyparametername;}
			set 
			{
				keyparametername=value;
			}
		}
		
		public string ValueParameterName
		{
			get {return valueparametername;}
			set 
			{
				valueparametername=value;
			}
		}
		
		/// <summary>
		/// Text and the table and parameter names are ignored: two fields with Value 3 and
		/// ValueFieldName Description are equal even if their Text differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType()) 
			{
				return false;
			}
			
			LookupField p = (LookupField) obj;
			return ((p.Value == Value) && (p.ValueFieldName == ValueFieldName));
		}
		
		public override int GetHashCode()
		{
			// Uses the same two members as Equals so equal fields hash alike; a null
			// ValueFieldName adds 0.
			return Value.GetHashCode() + (ValueFieldName == null ? 0 : ValueFieldName.GetHashCode());
		}
		
	}
}
