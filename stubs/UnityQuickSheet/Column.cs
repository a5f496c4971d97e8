// Stand-in for UnityQuickSheet (UnityQuickSheet): the column attributes that map a record's fields to spreadsheet columns.
using System;

namespace UnityQuickSheet
{
	/// <summary>
	/// Names the spreadsheet column a record field is read from; an optional column may be left blank.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
	public class ColumnAttribute : Attribute
	{
		public ColumnAttribute() { }

		public ColumnAttribute( string name )
		{
			Name = name;
		}

		public string Name { get; set; }

		public bool Optional { get; set; }
	}

	/// <summary>
	/// Marks a class whose columns are embedded into the records of the sheets that hold it.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Struct )]
	public class SharedColumnSetAttribute : Attribute
	{
	}
}
