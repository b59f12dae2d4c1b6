// Stand-in for Visual Studio's property browser: the context and dialog service a UITypeEditor is given when it edits a
// property of a component sited on a design surface. The modal dialog is handed to a stand-in for the user.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DesignHost
{
	public class PropertyEditHost : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		readonly IComponent m_Component;
		readonly Action<DialogUser> m_User;

		public PropertyEditHost( IComponent component, PropertyDescriptor property, Action<DialogUser> user )
		{
			m_Component = component;
			PropertyDescriptor = property;
			m_User = user;
		}

		public IContainer Container { get { return m_Component.Site.Container; } }
		public object Instance { get { return m_Component; } }
		public PropertyDescriptor PropertyDescriptor { get; }

		public object GetService( Type serviceType )
		{
			return serviceType == typeof( IWindowsFormsEditorService ) ? this : m_Component.Site.GetService( serviceType );
		}

		IComponentChangeService Changes { get { return (IComponentChangeService)GetService( typeof( IComponentChangeService ) ); } }
		public bool OnComponentChanging() { Changes.OnComponentChanging( m_Component, PropertyDescriptor ); return true; }
		public void OnComponentChanged() { Changes.OnComponentChanged( m_Component, PropertyDescriptor, null, null ); }

		/// <summary>Shows the dialog and lets the user work in it until they close it.</summary>
		public DialogResult ShowDialog( Form dialog )
		{
			dialog.Show();
			m_User( new DialogUser( dialog ) );
			return dialog.DialogResult;
		}

		public void DropDownControl( Control control ) { }
		public void CloseDropDown() { }
	}

	/// <summary>Stand-in for the user at a dialog: clicks its buttons and types into its property grid.</summary>
	public class DialogUser
	{
		readonly Form m_Dialog;
		public DialogUser( Form dialog ) { m_Dialog = dialog; }

		public void Click( string text ) { ( (Button)Find( m_Dialog, c => c is Button && c.Text == text ) ).PerformClick(); }

		/// <summary>Sets a property of the object shown in the dialog's property grid, as typing a value there does.</summary>
		public void Type( string property, object value )
		{
			PropertyGrid grid = (PropertyGrid)Find( m_Dialog, c => c is PropertyGrid );
			TypeDescriptor.GetProperties( grid.SelectedObject )[ property ].SetValue( grid.SelectedObject, value );
			grid.Refresh();
		}

		static Control Find( Control parent, Predicate<Control> match )
		{
			foreach( Control c in parent.Controls )
			{
				Control found = match( c ) ? c : Find( c, match );
				if( found != null )
					return found;
			}
			return null;
		}
	}
}
