// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit), which no package source
// here serves: thin subclasses of the Windows Forms controls, which do the real work. Palette
// styles are stored, not drawn.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit {

	public enum PaletteMode { Global }

	public enum PaletteBackStyle { PanelClient, ControlClient, InputControlStandalone }

	public enum PaletteBorderStyle { InputControlStandalone }

	public enum ButtonStyle { Standalone, InputControl, Custom1 }

	public enum InputControlStyle { Standalone }

	public enum LabelStyle { NormalControl }

	public enum SeparatorStyle { HighProfile }

	/// <summary>
	/// Images a button shows in its checked states.
	/// </summary>
	public class ImageStates {
		public Image ImageCheckedNormal { get; set; }
		public Image ImageCheckedPressed { get; set; }
		public Image ImageCheckedTracking { get; set; }
	}

	/// <summary>
	/// The content of a control; Text and Heading show as the control's text.
	/// </summary>
	public class ContentValues {
		private readonly Control owner;

		internal ContentValues(Control owner) {
			this.owner = owner;
		}

		public string Text {
			get { return owner.Text; }
			set { owner.Text = value; }
		}

		public string Heading {
			get { return owner.Text; }
			set { owner.Text = value; }
		}

		public string ExtraText { get; set; }
		public string Description { get; set; }
		public Image Image { get; set; }
		public ImageStates ImageStates { get; } = new ImageStates();
	}

	public class KryptonForm : Form {
	}

	public class KryptonTextBox : TextBox {
		public PaletteMode PaletteMode { get; set; }
		public InputControlStyle InputControlStyle { get; set; }
	}

	public class KryptonButton : Button {
		public KryptonButton() {
			Values = new ContentValues(this);
		}

		public PaletteMode PaletteMode { get; set; }
		public ButtonStyle ButtonStyle { get; set; }
		public ContentValues Values { get; }
	}

	public class KryptonCheckBox : CheckBox {
		public KryptonCheckBox() {
			Values = new ContentValues(this);
		}

		public PaletteMode PaletteMode { get; set; }
		public LabelStyle LabelStyle { get; set; }
		public ContentValues Values { get; }
	}

	public class KryptonLabel : Label {
		public KryptonLabel() {
			Values = new ContentValues(this);
		}

		public PaletteMode PaletteMode { get; set; }
		public LabelStyle LabelStyle { get; set; }
		public ContentValues Values { get; }
	}

	/// <summary>
	/// A title bar, docked by its owner, that shows its heading.
	/// </summary>
	public class KryptonHeader : Label {
		public KryptonHeader() {
			Values = new ContentValues(this);
			BackColor = SystemColors.ActiveCaption;
			ForeColor = SystemColors.ActiveCaptionText;
			Font = new Font(DefaultFont, FontStyle.Bold);
			TextAlign = ContentAlignment.MiddleLeft;
		}

		public PaletteMode PaletteMode { get; set; }
		public ContentValues Values { get; }
	}

	public class KryptonNumericUpDown : NumericUpDown {
		public PaletteMode PaletteMode { get; set; }
		public InputControlStyle InputControlStyle { get; set; }
		public ButtonStyle UpDownButtonStyle { get; set; }
	}

	public class KryptonComboBox : ComboBox {
		public PaletteMode PaletteMode { get; set; }
		public InputControlStyle InputControlStyle { get; set; }
		public PaletteBackStyle DropBackStyle { get; set; }
		public ButtonStyle DropButtonStyle { get; set; }
		public ButtonStyle ItemStyle { get; set; }
	}

	public class KryptonListBox : ListBox {
		public PaletteMode PaletteMode { get; set; }
		public PaletteBackStyle BackStyle { get; set; }
		public new PaletteBorderStyle BorderStyle { get; set; }
		public ButtonStyle ItemStyle { get; set; }
	}

	/// <summary>
	/// A panel that fills one side of a split container.
	/// </summary>
	public class KryptonSplitterPanel : Panel, ISupportInitialize {
		public PaletteMode PaletteMode { get; set; }
		public PaletteBackStyle PanelBackStyle { get; set; }

		public void BeginInit() {
		}

		public void EndInit() {
		}
	}

	/// <summary>
	/// A split container whose two sides are KryptonSplitterPanels filling the base panels.
	/// </summary>
	public class KryptonSplitContainer : SplitContainer {
		public KryptonSplitContainer() {
			Panel1 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
			Panel2 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
			base.Panel1.Controls.Add(Panel1);
			base.Panel2.Controls.Add(Panel2);
		}

		public new KryptonSplitterPanel Panel1 { get; }
		public new KryptonSplitterPanel Panel2 { get; }
		public PaletteMode PaletteMode { get; set; }
		public PaletteBackStyle ContainerBackStyle { get; set; }
		public SeparatorStyle SeparatorStyle { get; set; }
	}
}
