/*
 * Shows a modal error box with the message formatted into a resource prefix, under the add-in's
 * error title.
 */
using System.Windows.Forms;
using System;
using Shimmy.Properties;

namespace Shimmy.Lib
{
	internal static class DefaultErrorHandler
	{
		#region Methods (1)

		// Public Methods (1) 

		public static void HandleError( Exception exception, string message )
		{
			MessageBox.Show( string.Format( Resources.ErrorPrefix, message ), Resources.AddInErrorMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		#endregion Methods

	}
}
