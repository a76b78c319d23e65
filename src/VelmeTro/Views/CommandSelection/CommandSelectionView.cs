/*
 * Shows commands as a two-level tree: top-level nodes are groups, their children are commands, and
 * each command's description is kept in the node's tooltip text. Other code fills the tree through
 * AddNewNode and reads it back through GroupNames, GetChildrenEntries and the Selected properties.
 * Most user actions only raise events, and listeners then read the current selection through those
 * properties. Right-clicking selects the node first, so the menu handlers, which all work on
 * SelectedNode, act on the node under the mouse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VelmeTro.Views.QuickSelection;

namespace VelmeTro.Views.CommandSelection
{
  public partial class CommandSelectionView : UserControl, ICommandSelectionView
  {
    /// <summary>
    /// Tooltips for the three group buttons; ShowNodeToolTips makes each node's ToolTipText, the
    /// command description, appear on hover.
    /// </summary>
    public CommandSelectionView()
    {
      InitializeComponent();

      toolTip1.SetToolTip(btn_newGroup, newTip);
      toolTip1.SetToolTip(btn_collaps, collapsTip);
      toolTip1.SetToolTip(btn_expandAll, expandTip);

      treeCommandList.ShowNodeToolTips = true;
    }

    #region public properties

    /// <summary>
    /// Works at either level: a group node gives its own text, and a command node gives its parent
    /// group's text. A node must be selected.
    /// </summary>
    public string SelectedGroupText
    {
      get
      {
        if (0 == treeCommandList.SelectedNode.Level)
        {
          return treeCommandList.SelectedNode.Text;
        }
        else
        {
          return treeCommandList.SelectedNode.Parent.Text;
        }
      }
    }

    /// <summary>
    /// Top-level node texts in tree order, so only group names and no commands.
    /// </summary>
    public string[] GroupNames
    {
      get
      {
        string[] groupNames = new string[treeCommandList.Nodes.Count];
        for (int i=0; i<groupNames.Length; i++)
        {
          groupNames[i] = treeCommandList.Nodes[i].Text;
        }
        return groupNames;
      }
    }
    public string SelectedNodeName
    {
      get
      {
        return treeCommandList.SelectedNode.Text;
      }
      set
      {
        treeCommandList.SelectedNode.Text = value;
      }
    }

    public string SelectedNodeDescription
    {
      get
      {
        return treeCommandList.SelectedNode.ToolTipText;
      }
      set
      {
        // Only command nodes keep a description; on a group the value is dropped without error.
        if (1 == treeCommandList.SelectedNode.Level)
        {
          treeCommandList.SelectedNode.ToolTipText = value;
        }
      }
    }

    #endregion public properties

    #region public methods
    public void ShowError(string errorMessage)
    {
      MessageBox.Show(errorMessage);
    }

    public void AddNewNode(string name, string parent)
    {
      AddNewNode(name, null, parent);
    }

    /// <summary>
    /// A null parent adds a group at the top level. Otherwise the command goes under the first
    /// group whose text equals parent; if no group matches, nothing is added and no error is
    /// raised.
    /// </summary>
    public void AddNewNode(string name, string description, string parent)
    {
      TreeNode addedNode = null;

      if (null == parent)
      {
        addedNode = treeCommandList.Nodes.Add(name);
      }
      else
      {
        foreach (TreeNode node in treeCommandList.Nodes)
        {
          if (parent == node.Text)
          {
            addedNode = node.Nodes.Add(name);
            break;
          }
        }
      }
      
      if (null != addedNode)
      {
        addedNode.ToolTipText = description;
      }
    }

    /// <summary>
    /// Finds the first group with that text and copies each child's text and tooltip into a
    /// CommandEntry, so a group with no commands gives an empty array. Null means that no group has
    /// that name.
    /// </summary>
    public CommandEntry[] GetChildrenEntries(string parentNode)
    {
      foreach (TreeNode groupNode in treeCommandList.Nodes)
      {
        if (parentNode == groupNode.Text)
        {
          CommandEntry[] commands = new CommandEntry[groupNode.Nodes.Count];

          for (int i = 0; i < commands.Length; i++)
          {
            commands[i] = new CommandEntry(groupNode.Nodes[i].Text, groupNode.Nodes[i].ToolTipText);
          }

          return commands;
        }
      }

      return null;
    }
    #endregion public methods

    //Event definitions
    #region Event

    //Raised when user doubleclicks on a command
    public event EventHandler<CommandSelectedEventArgs> CommandSelected;
    //Raised when the user clicks on the "add new group"
    public event EventHandler<EventArgs> NewGroupTriggered;
    //Raised when the user adds a new command
    public event EventHandler<EventArgs> NewCommandTriggered;
    //Raised when the user changes a command
    public event EventHandler<EventArgs> CommandChangeTriggered;
    //Raised when the user removed a command
    public event EventHandler<EventArgs> CommandRemoved;
    //Raised when the tool is being closed
    public event EventHandler<EventArgs> Closing;

    private void treeCommandList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      //Check level=1 --> Command nodes 
      if (1 == e.Node.Level)
      {
        // Only command nodes get here; a double-click on a group raises nothing.
        CommandSelectedEventArgs args = new CommandSelectedEventArgs();
        args.Command = e.Node.Text;
        EventHelper.InvokeEventsInThread(CommandSelected, this, args);
      }
    }

    private void treeCommandList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      //Check for right click ==> context menu then
      if (MouseButtons.Right == e.Button)
      {
        //Select node!
        treeCommandList.SelectedNode = e.Node;
      }

      //Check level ==0 ==> group
      if (0 == e.Node.Level)
      {
        // The menu is picked by level each time a node is clicked: groups get Rename, Remove and
        // Add new, and commands get Edit, Remove, Copy and Add new.
        e.Node.ContextMenuStrip = menuSelectionGrp;
      }
      //Check level==1 ==> Commands
      else if (1 == e.Node.Level)
      {
        e.Node.ContextMenuStrip = menuSelectionCmd;
      }
    }

    /// <summary>
    /// Shared by Edit on the command menu and Rename on the group menu. The event carries no node,
    /// so listeners read SelectedNodeName and SelectedGroupText.
    /// </summary>
    private void editToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The null check matters because an event with no subscribers is null.
      if (null != CommandChangeTriggered)
      {
        CommandChangeTriggered(this, EventArgs.Empty);
      }
    }

    private void removeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // This removes the tree's selected node; a right-click has already selected it in
      // treeCommandList_NodeMouseClick. The same handler serves both the group and the command
      // menu. (Mono leaves the menu's SourceControl empty for a node's menu, so the tree is named
      // directly.)
      treeCommandList.SelectedNode.Remove();

      if (null != CommandRemoved)
      {
        CommandRemoved(this, EventArgs.Empty);
      }
    }

    private void copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Copies the node's displayed name, not its description.
      Clipboard.SetText(treeCommandList.SelectedNode.Text);
    }

    /// <summary>
    /// Also wired to Add new on the group menu.
    /// </summary>
    private void addToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (null != NewCommandTriggered)
      {
        NewCommandTriggered(this, EventArgs.Empty);
      }
    }

    private void FormClosing(object sender, FormClosingEventArgs e)
    {
      if (null != Closing)
      {
        Closing(this, EventArgs.Empty);
      }
    }

    private void CommandSelectionView_Load(object sender, EventArgs e)
    {
      // ParentForm is read only once, at Load; if the control has no form at that point, Closing
      // is never raised.
      if (null != ParentForm)
      {
        ParentForm.FormClosing += new FormClosingEventHandler(FormClosing);
      }
    }

    //Add a new group
    private void btn_newGroup_Click(object sender, EventArgs e)
    {
      if (null != NewGroupTriggered)
      {
        NewGroupTriggered(this, EventArgs.Empty);
      }
    }

    private void btn_collaps_Click(object sender, EventArgs e)
    {
      treeCommandList.CollapseAll();
    }

    private void btn_expand_Click(object sender, EventArgs e)
    {
      treeCommandList.ExpandAll();
    }

    #endregion
  }

  /// <summary>
  /// Read-only pair of a command's name and description, copied out of the tree; the parameterless
  /// constructor gives empty strings.
  /// </summary>
  public class CommandEntry
  {
    public CommandEntry()
    {
      this.Text = "";
      this.Description = "";
    }

    public CommandEntry(string text, string description)
    {
      this.Text = text;
      this.Description = description;
    }

    public string Text
    { get; }

    public string Description
    { get; }
  }
}
