namespace MarcEdit
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    ///<summary>
    /// The XML Treeview class provides a simple demonstration of the XMLDocument class.
    /// The TreeView displays an XML file with the XML nodes displayed in the tree view
    /// with the tags adnd attributed.  The nodes can be edited and saved.
    ///</summary>
    public class frmXMLTreeView : System.Windows.Forms.Form
    {
        ///<summary>
        ///TreeView for displaying the xml structure
        ///</summary>
        private System.Windows.Forms.TreeView tvTreeView;
        ///<summary>
        ///ComboBox for the XML Files on the file system
        ///</summary>
        private System.Windows.Forms.ComboBox txtFilename;
        ///<summary>
        ///Button for saving and applying tree changes
        ///</summary>
        private System.Windows.Forms.Button cmdSave;
        ///<summary>
        ///Button for closing file.
        ///</summary>
        private System.Windows.Forms.Button cmdClose;
        ///<summary>
        ///Label object
        ///</summary>
        private Label lb_file;
        private System.ComponentModel.Container components;
        private CheckBox ck_backup;

        ///<summary>
        ///Simple constructor for program
        ///</summary>
        public frmXMLTreeView()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
			
			//Apply the font and the localized text to the form
			this.LoadForm();
        }

        ///<summary>
        ///Clean up any resources being used.
        ///</summary> 
        ///<param name="disposing">Indicates whether to dispose of the resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        ///The main entry point for the application.
        ///</summary>
        [STAThread]
        private static void Main()
        {
            // Windows Forms needs the single-threaded apartment that STAThread gives this entry
            // point.
            Application.Run(new frmXMLTreeView());
        }
		
		///<summary>
		/// Method Initialize Component.  Method creates all the objects in the form and sets the 
		/// properties and data for those objects.  
		/// Parameter: Void
		/// Return: Void
		///</summary>
        private void InitializeComponent()
        {
            this.tvTreeView = new System.Windows.Forms.TreeView();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.ComboBox();
            this.lb_file = new System.Windows.Forms.Label();
            this.ck_backup = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // tvTreeView
            // 
            this.tvTreeView.LabelEdit = true;
            this.tvTreeView.Location = new System.Drawing.Point(10, 96);
            this.tvTreeView.Name = "tvTreeView";
            this.tvTreeView.Size = new System.Drawing.Size(302, 320);
            this.tvTreeView.TabIndex = 0;
            this.tvTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTreeView_AfterSelect);
            this.tvTreeView.DoubleClick += new System.EventHandler(this.tvTreeView_DoubleClick);
            // 
            // cmdSave
            // 
            this.cmdSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdSave.Location = new System.Drawing.Point(327, 101);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(88, 31);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "&Apply";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdClose.Location = new System.Drawing.Point(328, 146);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 31);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // txtFilename
            // 
            this.txtFilename.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtFilename.Location = new System.Drawing.Point(11, 33);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(305, 26);
            this.txtFilename.TabIndex = 4;
            this.txtFilename.SelectedIndexChanged += new System.EventHandler(this.txtFilename_SelectedIndexChanged);
            // 
            // lb_file
            // 
            this.lb_file.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lb_file.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_file.Location = new System.Drawing.Point(14, 7);
            this.lb_file.Name = "lb_file";
            this.lb_file.Size = new System.Drawing.Size(296, 23);
            this.lb_file.TabIndex = 5;
            this.lb_file.Text = "Select File:";
            // ck_backup
            this.ck_backup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ck_backup.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ck_backup.Location = new System.Drawing.Point(15, 65);
            this.ck_backup.Name = "ck_backup";
            this.ck_backup.Size = new System.Drawing.Size(333, 23);
            this.ck_backup.TabIndex = 6;
            this.ck_backup.Text = "Restore from backup";
            this.ck_backup.CheckedChanged += new System.EventHandler(this.ck_backup_CheckedChanged);
            // 
            // frmXMLTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(427, 424);
            this.Controls.Add(this.ck_backup);
            this.Controls.Add(this.lb_file);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tvTreeView);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmXMLTreeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit Language File Editor";
            this.Load += new System.EventHandler(this.frmXMLTreeView_Load);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Method LoadForm.  Method loads the text for the objects on the form and if the item is contained in the 
        /// language file, overwrites that with the contents of the language file.  
        /// Parameter: Void
        /// Return: Void
        /// </summary>
        internal void LoadForm()
        {
            // Layout is suspended while fonts and texts change, so the form is laid out once at
            // the end.
            this.SuspendLayout();
            cglobal.mglobal.SetFont(this);
            // The designer text is already the English default. Other languages look up each label
            // and fall back to that default when an entry is missing.
            if (cglobal.gLanguage != "us-english.xml")
            {
                this.lb_file.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmXMLTreeView", "lb_file", "Select File:");
                this.cmdSave.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "buttons/apply", "&Apply");
                this.cmdClose.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "buttons/close", "&Close");
                this.ck_backup.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmXMLTreeView", "ck_backup", "Restore from backup");
                this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmXMLTreeView", "title", "MarcEdit Language File Editor", true);
            }

            this.ResumeLayout(false);
        }

        ///<summary>
        /// Method tfFilename_SelectedIndexChanged.  Method culls data to reload the treeview object to display the 
        /// specific XML file. 
        /// Parameter Object sender
        /// Parameter System.EventArgs e
        /// Returns Void
        ///</summary>
        private void txtFilename_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the items resets the selection to -1 and raises this event. This check
            // stops a load with no file selected.
            if (txtFilename.SelectedIndex > -1)
            {
                this.updateTreeView(cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash + txtFilename.SelectedItem.ToString());
            }
        }
		
		///<summary>
		///Method frmXMLTreeView_Load. Method loads all files into the combobox. 
		/// Parameter Object sender
		/// Parameter System.EventArgs e
		/// return Void
		///</summary>
        private void frmXMLTreeView_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
            string[] stringArray;
            stringArray = System.IO.Directory.GetFiles(cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash, "*.xml");
            txtFilename.Items.Clear();
            for (int x = 0; x < stringArray.Length; x++)
            {
                // Only the file name after the last separator is listed. The full path is rebuilt
                // from the user data folder when a file is loaded or saved. With no separator,
                // LastIndexOf returns -1, so the whole string is kept.
                txtFilename.Items.Add(stringArray[x].Substring(stringArray[x].LastIndexOf(Path.DirectorySeparatorChar) + 1));
            }
        }
		
		///<summary>
		///Method tvTreeView_AfterSelect. Handler for node selection; takes no action.
		/// Parameter object sender
		/// Parameter System.Windows.Forms.TreeViewEventArgs e
		/// return Void
		///</summary>
        private void tvTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

        }
		
		///<summary>
		///Method cmdClose_Click. Method closes the form.
		/// Parameter object sender
		/// Parameter System.EventArgs e
		/// return Void
		///</summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		
		///<summary>
		/// Method cmdSave_Click. Method allow for saving the XML file, and creating a file on the 
		/// filesystem. 
		/// Parameter Object sender
		/// Parameter System.EventArgs e
		/// return Void
		///</summary>
        private void cmdSave_Click(object sender, System.EventArgs e)
        {

            string filename = txtFilename.Text.Replace(".bak", ".xml");
            try
            {
                // The current file is copied to a .bak of the same name before the export
                // overwrites it, so the backup holds the content from before this save. The copy
                // replaces any earlier backup, and any copy failure is ignored so the save still
                // goes ahead. When a .bak file is selected, source and target names are the same.
                File.Copy(cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash + txtFilename.Text,cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash + txtFilename.Text.Replace(".xml",".bak"),true);
            }
            catch
            { }
            // The export writes the edited tree to the language file, so a selected .bak file is
            // restored to the .xml of the same name.
            TreeViewToXml.exportToXml(tvTreeView, cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash + filename);
            this.Close();
        }
        ///<summary>
        ///Method tvTreeView_DoubleClick. Method Trigger the edit mode on the 
        ///node. 
        /// Parameter object sender
        /// Parameter System.EventArgs e
        /// return Void
        ///</summary>
        private void tvTreeView_DoubleClick(object sender, System.EventArgs e)
        {
            if (tvTreeView.SelectedNode != null)
            {
                // BeginEdit only works because LabelEdit is set to true on the tree view.
                // Otherwise it throws.
                tvTreeView.SelectedNode.BeginEdit();
            }
        }

        ///<summary>
        ///Method ck_backup_CheckedChanged. Method loads the backup files or the language files into the combobox. 
        /// Parameter Object sender
        /// Parameter System.EventArgs e
        /// return Void
        ///</summary>
        private void ck_backup_CheckedChanged(object sender, System.EventArgs e)
        {
            string[] stringArray;
            if (ck_backup.Checked)
            {
                
                // Ticking the box lists the .bak copies, and unticking lists the .xml files again.
                // The tree keeps whatever file was last loaded until a new one is chosen.
                stringArray = System.IO.Directory.GetFiles(cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash, "*.bak");
                txtFilename.Items.Clear();
                for (int x = 0; x < stringArray.Length; x++)
                {
                    txtFilename.Items.Add(stringArray[x].Substring(stringArray[x].LastIndexOf(Path.DirectorySeparatorChar) + 1));
                }
            }
            else
            {
                stringArray = System.IO.Directory.GetFiles(cglobal.mglobal.UserDataPath() + "language6" + mglobal.gslash, "*.xml");
                txtFilename.Items.Clear();
                for (int x = 0; x < stringArray.Length;x++)
                {
                    txtFilename.Items.Add(stringArray[x].Substring(stringArray[x].LastIndexOf(Path.DirectorySeparatorChar) + 1));
                }
            }
        }

        ///<summary>
        ///Method updateTreeView. Method fills the treeview with xml data from the path
        ///passed to it. 
        /// Parameter String filename
        /// Return Void
        ///</summary>
        private void updateTreeView(string filename)
        {
            // On any load or parse failure, the combo box text shows the error message, and the
            // tree stays cleared or only partly filled.
            try
            {
                //Clear the treeview
                tvTreeView.Nodes.Clear();
                //Create a new xmldocument object
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities the file
                // refers to.
                doc.XmlResolver = null;
                //Load the document
                doc.Load(filename);

                //fill the XML Tree.  This Sub fills the tree with the XML contents.  
                //Since it is recursive, hand it the document object and the treeview
                //it will walk the tree populating the treeview with the values from the 
                //document
                this.FillTree(doc.DocumentElement, tvTreeView.Nodes);
            }
            catch (Exception ex)
            {
                //if problems, return text into the txtFileName box about the error
                txtFilename.Text = ex.Message;
            }
        }

        ///<summary>
        ///Method FillTree.  Method filld the treeview with the xml structure and data
        /// Parameter: XmlNode node - Document
        /// Parameter: treenode parentnode - TreeView Node
        /// Return: Void
        ///</summary>
        private void FillTree(XmlNode node, TreeNodeCollection parentnode)
        {
            // check whether the current node is valid, otherwise return the node 
            // untouched
            if (node == null || node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
            {
                // Text and CDATA nodes are skipped here because the parent element already shows
                // its first child's value as a node. Any later text siblings do not appear in the
                // tree.
                return;
            }

            // Fill the current node and returned a new nodecollection which will be the NodeCollection
            // for any of this nodes child nodes.  See AddNodeToTree
            TreeNodeCollection newParent = this.AddNodeToTree(node, parentnode);

            // if there are child nodes to process, fill the tree based upon them            
            foreach (XmlNode child in node.ChildNodes)
            {
                // Recursive function call that loops through all the XML structure, which 
                // populates the treeview object.  
                this.FillTree(child, newParent);
            }
        }

        ///<summary>
        ///Method AddNodeToTree.  Method creates a TreeNode object, and adds that 
        ///TreeNode object to the TreeNodeCollection object.  Method also returns a new 
        ///NodeCollection object that represents child nodes
        /// Parameter: XmlNode node - Xml Document
        /// Parameter: TreeNodeCollection parentnode - TreeNode
        /// Return: TreeNodeCollection
        ///</summary>
        private TreeNodeCollection AddNodeToTree(XmlNode node, TreeNodeCollection parentnode)
        {
            // Create the node - see CreateTreeNodeFromXmlNode
            TreeNode newNode = CreateTreeNodeFromXmlNode(node);
            if (newNode == null)
            {
                return parentnode;
            }

            // add new node to parent
            if (parentnode != null)
            {
                parentnode.Add(newNode);
            }

            // return new node's node collection
            return newNode.Nodes;
        }


        ///<summary>
        ///Method CreateTreeNodeFromXmlNode. Method converts xmlnodes to treenodes
        /// Parameter: XmlNode node
        /// Return: TreeNode 
        ///</summary>
        private TreeNode CreateTreeNodeFromXmlNode(XmlNode node)
        {
            TreeNode newNode = new TreeNode();
            // A non-null first-child value means the first child holds text, such as a text or
            // CDATA node. Such an element appears as its name with one value node beneath it. An
            // element whose first child is another element has a null value there and shows only
            // its name.
            if (node.HasChildNodes && node.FirstChild.Value != null)
            {
                newNode = new TreeNode(node.Name);

                // The value of the first child is shown as a child tree node 
                // beneath the node's name
                TreeNode childNode = new TreeNode(node.FirstChild.Value);
                // The value node is an ordinary label, so it can be edited like the tag names.
                newNode.Nodes.Add(childNode);
            }
            //Otherwise, unless the node is CDATA, create a new treenode object with the name 
            //of the node.
            else if (node.NodeType != XmlNodeType.CDATA)
            {
                // Elements with element children, and empty elements, show only their name.
                newNode = new TreeNode(node.Name);
            }

            //return the object to the calling sub.
            return newNode;
        }
    }
}
