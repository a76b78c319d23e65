namespace VelmeTro.Views.CommandSelection
{
  partial class CommandSelectionView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.gB_commands = new System.Windows.Forms.GroupBox();
      this.gb_groups = new System.Windows.Forms.GroupBox();
      this.btn_expandAll = new System.Windows.Forms.Button();
      this.btn_collaps = new System.Windows.Forms.Button();
      this.btn_newGroup = new System.Windows.Forms.Button();
      this.treeCommandList = new System.Windows.Forms.TreeView();
      this.menuSelectionCmd = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSelectionGrp = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.removeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.addNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.gB_commands.SuspendLayout();
      this.gb_groups.SuspendLayout();
      this.menuSelectionCmd.SuspendLayout();
      this.menuSelectionGrp.SuspendLayout();
      this.SuspendLayout();
      // 
      // gB_commands
      // 
      this.gB_commands.Controls.Add(this.gb_groups);
      this.gB_commands.Controls.Add(this.treeCommandList);
      this.gB_commands.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gB_commands.Location = new System.Drawing.Point(0, 0);
      this.gB_commands.Name = "gB_commands";
      this.gB_commands.Size = new System.Drawing.Size(220, 400);
      this.gB_commands.TabIndex = 0;
      this.gB_commands.TabStop = false;
      this.gB_commands.Text = "Commands";
      // 
      // gb_groups
      // 
      this.gb_groups.Controls.Add(this.btn_expandAll);
      this.gb_groups.Controls.Add(this.btn_collaps);
      this.gb_groups.Controls.Add(this.btn_newGroup);
      this.gb_groups.Location = new System.Drawing.Point(6, 19);
      this.gb_groups.Name = "gb_groups";
      this.gb_groups.Size = new System.Drawing.Size(210, 50);
      this.gb_groups.TabIndex = 1;
      this.gb_groups.TabStop = false;
      this.gb_groups.Text = "Command groups";
      // 
      // btn_expandAll
      // 
      this.btn_expandAll.Location = new System.Drawing.Point(115, 18);
      this.btn_expandAll.Name = "btn_expandAll";
      this.btn_expandAll.Size = new System.Drawing.Size(67, 23);
      this.btn_expandAll.TabIndex = 2;
      this.btn_expandAll.Text = "Expand";
      this.btn_expandAll.UseVisualStyleBackColor = true;
      this.btn_expandAll.Click += new System.EventHandler(this.btn_expand_Click);
      // 
      // btn_collaps
      // 
      this.btn_collaps.Location = new System.Drawing.Point(56, 18);
      this.btn_collaps.Name = "btn_collaps";
      this.btn_collaps.Size = new System.Drawing.Size(53, 23);
      this.btn_collaps.TabIndex = 1;
      this.btn_collaps.Text = "Collaps";
      this.btn_collaps.UseVisualStyleBackColor = true;
      this.btn_collaps.Click += new System.EventHandler(this.btn_collaps_Click);
      // 
      // btn_newGroup
      // 
      this.btn_newGroup.Location = new System.Drawing.Point(11, 18);
      this.btn_newGroup.Name = "btn_newGroup";
      this.btn_newGroup.Size = new System.Drawing.Size(39, 23);
      this.btn_newGroup.TabIndex = 0;
      this.btn_newGroup.Text = "New";
      this.btn_newGroup.UseVisualStyleBackColor = true;
      this.btn_newGroup.Click += new System.EventHandler(this.btn_newGroup_Click);
      // 
      // treeCommandList
      // 
      this.treeCommandList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.treeCommandList.Location = new System.Drawing.Point(3, 75);
      this.treeCommandList.Name = "treeCommandList";
      this.treeCommandList.Size = new System.Drawing.Size(214, 322);
      this.treeCommandList.TabIndex = 0;
      this.treeCommandList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeCommandList_NodeMouseClick);
      this.treeCommandList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeCommandList_NodeMouseDoubleClick);
      // 
      // menuSelectionCmd
      // 
      this.menuSelectionCmd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.addToolStripMenuItem});
      this.menuSelectionCmd.Name = "contextMenuCmdSelection";
      this.menuSelectionCmd.Size = new System.Drawing.Size(131, 92);
      // 
      // editToolStripMenuItem
      // 
      this.editToolStripMenuItem.Name = "editToolStripMenuItem";
      this.editToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.editToolStripMenuItem.Text = "Edit..";
      this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
      // 
      // removeToolStripMenuItem
      // 
      this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
      this.removeToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.removeToolStripMenuItem.Text = "Remove";
      this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.copyToolStripMenuItem.Text = "Copy";
      this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // addToolStripMenuItem
      // 
      this.addToolStripMenuItem.Name = "addToolStripMenuItem";
      this.addToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.addToolStripMenuItem.Text = "Add new...";
      this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
      // 
      // menuSelectionGrp
      // 
      this.menuSelectionGrp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.removeToolStripMenuItem1,
            this.addNewToolStripMenuItem});
      this.menuSelectionGrp.Name = "menuSelectionGrp";
      this.menuSelectionGrp.Size = new System.Drawing.Size(134, 70);
      // 
      // renameToolStripMenuItem
      // 
      this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
      this.renameToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
      this.renameToolStripMenuItem.Text = "Rename ...";
      this.renameToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
      // 
      // removeToolStripMenuItem1
      // 
      this.removeToolStripMenuItem1.Name = "removeToolStripMenuItem1";
      this.removeToolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
      this.removeToolStripMenuItem1.Text = "Remove";
      this.removeToolStripMenuItem1.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
      // 
      // addNewToolStripMenuItem
      // 
      this.addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
      this.addNewToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
      this.addNewToolStripMenuItem.Text = "Add new ...";
      this.addNewToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
      // 
      // CommandSelectionView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gB_commands);
      this.Name = "CommandSelectionView";
      this.Size = new System.Drawing.Size(220, 400);
      this.Load += new System.EventHandler(this.CommandSelectionView_Load);
      this.gB_commands.ResumeLayout(false);
      this.gb_groups.ResumeLayout(false);
      this.menuSelectionCmd.ResumeLayout(false);
      this.menuSelectionGrp.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox gB_commands;
    private System.Windows.Forms.TreeView treeCommandList;
    private System.Windows.Forms.ContextMenuStrip menuSelectionCmd;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
    private System.Windows.Forms.GroupBox gb_groups;
    private System.Windows.Forms.Button btn_collaps;
    private System.Windows.Forms.Button btn_newGroup;
    private System.Windows.Forms.Button btn_expandAll;
    private System.Windows.Forms.ContextMenuStrip menuSelectionGrp;
    private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem addNewToolStripMenuItem;
    private System.Windows.Forms.ToolTip toolTip1;
    private const string newTip = "Create a new group";
    private const string collapsTip = "Collaps all groups";
    private const string expandTip = "Expand all groups";
  }
}
