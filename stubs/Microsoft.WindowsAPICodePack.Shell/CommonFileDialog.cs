// Stand-in for the Windows API Code Pack's common file dialogs (Microsoft.WindowsAPICodePack.Shell), which is
// not served as a package here. Only what the upload service calls: an open dialog that picks a folder (or a
// file), shown over a WPF window, done with the Windows Forms dialogs.
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public enum CommonFileDialogResult
	{
		None = 0,
		Ok = 1,
		Cancel = 2
	}

	public abstract class CommonFileDialog
	{
		/// <summary>The folder the dialog starts in.</summary>
		public string InitialDirectory { get; set; }

		/// <summary>The chosen path, after Ok.</summary>
		public string FileName { get; protected set; }

		public CommonFileDialogResult ShowDialog(Window ownerWindow)
		{
			var owner = ownerWindow == null ? null : new NativeWindowOwner(new WindowInteropHelper(ownerWindow).Handle);
			return Show(owner) ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
		}

		protected abstract bool Show(IWin32Window owner);

		private class NativeWindowOwner : IWin32Window
		{
			public NativeWindowOwner(System.IntPtr handle)
			{
				Handle = handle;
			}

			public System.IntPtr Handle { get; }
		}
	}

	public class CommonOpenFileDialog : CommonFileDialog
	{
		public bool IsFolderPicker { get; set; }

		protected override bool Show(IWin32Window owner)
		{
			if (IsFolderPicker)
			{
				using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? string.Empty })
				{
					if (dialog.ShowDialog(owner) != DialogResult.OK)
					{
						return false;
					}
					FileName = dialog.SelectedPath;
					return true;
				}
			}
			using (var dialog = new OpenFileDialog { InitialDirectory = InitialDirectory ?? string.Empty })
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				FileName = dialog.FileName;
				return true;
			}
		}
	}
}
