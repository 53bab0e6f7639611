// Stand-in for the framework's System.DirectoryServices.AccountManagement (Active Directory lookups),
// which Mono lacks. Active Directory is not rebuilt: the "directory" is the file users.txt beside this
// assembly, one account a line: DOMAIN\user<TAB>Display Name (lines starting with # are comments).
using System;
using System.Collections.Generic;
using System.IO;

namespace System.DirectoryServices.AccountManagement
{
	public enum ContextType
	{
		Machine,
		Domain,
		ApplicationDirectory
	}

	/// <summary>The store that principals are looked up in: the accounts of the users file.</summary>
	public class PrincipalContext : IDisposable
	{
		public const string UsersFileName = "users.txt";

		private readonly Dictionary<string, string> _displayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public PrincipalContext(ContextType contextType)
		{
			ContextType = contextType;
			foreach (string line in File.ReadAllLines(UsersFilePath))
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
				{
					continue;
				}
				string[] fields = line.Split(new[] { '\t' }, 2);
				_displayNames[fields[0].Trim()] = fields.Length > 1 ? fields[1].Trim() : null;
			}
		}

		public ContextType ContextType { get; }

		/// <summary>users.txt beside this assembly (its original place, also when ASP.NET shadow-copies it).</summary>
		public static string UsersFilePath
		{
			get
			{
				string dll = new Uri(typeof(PrincipalContext).Assembly.CodeBase).LocalPath;
				return Path.Combine(Path.GetDirectoryName(dll), UsersFileName);
			}
		}

		internal bool TryGetDisplayName(string identityValue, out string displayName)
		{
			return _displayNames.TryGetValue(identityValue, out displayName);
		}

		public void Dispose()
		{
		}
	}

	public class UserPrincipal : IDisposable
	{
		private UserPrincipal(string displayName)
		{
			DisplayName = displayName;
		}

		public string DisplayName { get; }

		public void Dispose()
		{
		}

		/// <summary>The account named DOMAIN\user in the context, or null when there is none.</summary>
		public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
		{
			if (context == null)
			{
				throw new ArgumentNullException(nameof(context));
			}
			if (identityValue == null)
			{
				throw new ArgumentNullException(nameof(identityValue));
			}
			string displayName;
			if (!context.TryGetDisplayName(identityValue, out displayName))
			{
				return null;
			}
			return new UserPrincipal(displayName);
		}
	}
}
