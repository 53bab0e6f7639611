// Stand-in for shared types of the maker's libraries (not available): the worklist user role and
// the file-not-found exception. The callers spell the roles in two ways (AUTHOR/Author,
// TYPIST/Typist); both spellings are the same value.
using System;

namespace Zentevik.GALNENIA.SpeechExec.Shared
{
	public enum enWorklistUserRoleEnum
	{
		None = 0,
		Author = 1,
		Typist = 2,
		AUTHOR = Author,
		TYPIST = Typist,
	}
}

namespace Zentevik.GALNENIA.SpeechExec.Shared.Exceptions
{
	public class ExFileNotFound : Exception
	{
		public ExFileNotFound(string fileName)
			: base("File not found: " + fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }
	}
}
