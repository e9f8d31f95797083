using System.Diagnostics;
using UnityEngine;

/*	<summary>
	Assert like debug class, frequently used to debug, it contains *all* asset needed
	to be tested. It also helps in a relase build, because even in relase mode the
	tests will be running. If the condition triggers will warning in the log.
	</summary>
*/

public class CAssert
{
	static int					m_NbAssert;


	/**	<summary>
		Used to test that an object is alive. Need to be plug into the Debug build configs only of course
		</summary>
	 */
	public static void Check(bool Comparison, string Message = "")
	{
		if (!Comparison)
		{
			// Callstack, build file, line and function
			var Trace = new StackTrace(true);
			// Frame 1 is the caller of Check, so the log reports the call site that failed, not
			// this method.
			var Frame = Trace.GetFrame(1);
			var FileLoc = Frame.GetFileName();
			// GetFileName returns null when no debug symbols are available, so the path is trimmed
			// only when one exists.
			if (FileLoc != null)
			{
				var Index = FileLoc.IndexOf("Assets");
				// Keeps only what follows "Assets", e.g. "C:/Proj/Assets/src/A.cs" becomes
				// "/src/A.cs".
				if (Index >= 0) FileLoc = FileLoc.Substring(Index + "Assets".Length);
			}

			var Str = FileLoc + " -> " + Frame.GetMethod() + " @ Line # " + Frame.GetFileLineNumber();
			UnityEngine.Debug.LogWarning("Failed Assert: " + Message + "\n" + Str);
			m_NbAssert++;
		}
	}
}
