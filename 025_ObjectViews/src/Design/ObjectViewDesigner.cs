/*
 * Adds a Configure designer verb to an ObjectView component; choosing it opens the configuration
 * dialog modally on that component and disposes the dialog once it closes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.Win32;


namespace ObjectViews.Design {
	public class ObjectViewDesigner: ComponentDesigner {
		private ObjectView objectView;
		
		public ObjectViewDesigner() {
		}

		public override void Initialize(IComponent component) {
			objectView = (ObjectView) component;
		
			Verbs.Add(new DesignerVerb("Configure", new EventHandler(ConfigureVerb)));			
			base.Initialize (component);
		}
		

		private void ConfigureVerb(object sender, EventArgs e) {
			using (ObjectViewConfigurationDialog dialog = new ObjectViewConfigurationDialog(objectView)) {
				dialog.ShowDialog();
			}
		}
	}
}
