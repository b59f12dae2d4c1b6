using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using DesignHost;
using Ixvotix.SignalLab;

namespace SignalLabDesignExample
{
	/// <summary>
	/// A design surface plays Visual Studio's part: it hosts a PatternDetector, and its Patterns are edited through the
	/// editor the component names, by a user who adds two patterns in the editor's dialog.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			using( DesignSurface surface = new DesignSurface() )
			{
				// A form is the root, as in a WinForms project (Mono cannot dispose a plain component root's designer).
				surface.BeginLoad( typeof( System.Windows.Forms.Form ) );
				IDesignerHost host = (IDesignerHost)surface.GetService( typeof( IDesignerHost ) );
				PatternDetector detector = (PatternDetector)host.CreateComponent( typeof( PatternDetector ), "patternDetector1" );
				Console.WriteLine( "Designer: " + host.GetDesigner( detector ).GetType().FullName );

				PropertyDescriptor property = TypeDescriptor.GetProperties( detector )[ "Patterns" ];
				UITypeEditor editor = (UITypeEditor)property.GetEditor( typeof( UITypeEditor ) );
				Console.WriteLine( "Patterns editor: " + editor.GetType().FullName );

				double[][] added = { new[] { 12.0, -0.5, 0.5 }, new[] { 40.0, 1.0, 2.5 } };
				PropertyEditHost browser = new PropertyEditHost( detector, property, user =>
				{
					foreach( double[] pattern in added )
					{
						user.Click( "Add" );
						user.Type( "Sample", pattern[ 0 ] );
						user.Type( "Min", pattern[ 1 ] );
						user.Type( "Max", pattern[ 2 ] );
					}
					user.Click( "OK" );
				} );
				editor.EditValue( browser, browser, detector.Patterns );

				for( int i = 0; i < added.Length; i++ )
				{
					PatternItem item = detector.Patterns[ i ];
					Console.WriteLine( "Patterns[{0}]: Sample={1} Min={2} Max={3}", i, item.Sample, item.Min, item.Max );
				}
			}
		}
	}
}
