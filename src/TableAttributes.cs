using System;

/// <summary>
/// Table-export metadata: the spreadsheet file and sheet that fill a configuration member, and the
/// row type read from it. Kept on the members; nothing reads it at run time.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class ExcelAttribute : Attribute
{
	public string m_file;
	public Type m_rowType;
	public int m_sheet;

	public ExcelAttribute(string file, Type row, int sheet = 0)
	{
		m_file = file;
		m_rowType = row;
		m_sheet = sheet;
	}
}

/// <summary>
/// The spreadsheet column a table member is exported from.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class ColumnAttribute : Attribute
{
	public string m_name;

	public ColumnAttribute(string name)
	{
		m_name = name;
	}
}
