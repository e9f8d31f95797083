using System.Text;

public class CStringBuilder
{
	public StringBuilder m_Sb;


	public CStringBuilder()
	{
		m_Sb = new StringBuilder();
	}


	public CStringBuilder(int Capacity)
	{
		m_Sb = new StringBuilder(Capacity);
	}


	public int Length
	{
		get { return m_Sb.Length; }
		set { m_Sb.Length = value; }
	}


	/// <summary>
	/// Every operator appends to the left operand and returns it, so a + b changes a.
	/// </summary>
	public static CStringBuilder operator +(CStringBuilder SbA, CStringBuilder SbB)
	{
		SbA.m_Sb.Append(SbB);
		return SbA;
	}


	public static CStringBuilder operator +(CStringBuilder Sb, string Str)
	{
		Sb.m_Sb.Append(Str);
		return Sb;
	}


	public static CStringBuilder operator +(CStringBuilder Sb, int i)
	{
		Sb.m_Sb.Append(i);
		return Sb;
	}


	public static CStringBuilder operator +(CStringBuilder Sb, char c)
	{
		Sb.m_Sb.Append(c);
		return Sb;
	}


	// Multiply, mostly for *indentation (same thing could be done with + but this is a multiply...
	// So different operator
	public static CStringBuilder operator *(CStringBuilder Sb, int NbDuplicate)
	{
		// Resize the buffer to optimise allocation
		if (Sb.m_Sb.Capacity < Sb.Length * NbDuplicate)
		{
			// Pre-grows capacity once, e.g. "ab" * 3 needs 6 characters.
			Sb.m_Sb.Capacity = Sb.Length * NbDuplicate;
		}

		// The snapshot is taken first so each copy is the original text. NbDuplicate of 1 or less
		// leaves the content unchanged.
		string StrDup = Sb.ToString();
		for (int i = 0; i < NbDuplicate - 1; i++)
		{
			Sb.m_Sb.Append(StrDup);
		}
		return Sb;
	}


	public override string ToString()
	{
		return m_Sb.ToString();
	}
}
