/*
 * A lazily created shared instance that maps each logical tool's graphic ID to the tool and raises
 * events when a tool enters or leaves that map. Add and remove notify only when the map actually
 * changes. A rename moves the entry to a new key and raises no event.
 */
using System;
using System.Collections.Generic;

namespace VisionToolLibrary5
{
    public class ToolContainerAndLogicalToolContainerMediator
    {
        public delegate void OnToolAddedOnImagePanel(LogicalTool tool);
        public event OnToolAddedOnImagePanel ToolAddedOnImagePanel;

        public delegate void OnToolRemovedOnImagePanel(LogicalTool tool);
        public event OnToolRemovedOnImagePanel ToolRemovedOnImagePanel;

        private static ToolContainerAndLogicalToolContainerMediator mediator;

        private ToolContainerAndLogicalToolContainerMediator() { }

        public static ToolContainerAndLogicalToolContainerMediator Instance
        {
            get
            {
                if(mediator == null)
                {
                    mediator = new ToolContainerAndLogicalToolContainerMediator();
                }
                return mediator;
            }
        }

        //Name to ToolRoi
        public Dictionary<String, LogicalTool> ImagePanelRoiElementList = new Dictionary<String, LogicalTool>(255);

        public void AddImagePanelROITool(LogicalTool tool)
        {
            // A tool whose ID is already present is ignored, and no event fires.
            if (!ImagePanelRoiElementList.ContainsKey(tool.LogicalToolGraphicID))
            {
                ImagePanelRoiElementList.Add(tool.LogicalToolGraphicID, tool);
                if (ToolAddedOnImagePanel != null)
                {
                    ToolAddedOnImagePanel(tool);
                }

            }
        }

        public void RemoveImagePanelROITool(LogicalTool tool)
        {
            // Remove returns false for an unknown ID, so no event fires then.
            if (ImagePanelRoiElementList.Remove(tool.LogicalToolGraphicID))
            {
                if(ToolRemovedOnImagePanel != null)
                    if (ToolRemovedOnImagePanel != null)
                    {
                        ToolRemovedOnImagePanel(tool);
                    }
            }
        }

        public void RenameImagePanelROITool(String oldName, String newName)
        {
            LogicalTool toRename;
            // An unknown old name leaves toRename null, and the method does nothing.
            ImagePanelRoiElementList.TryGetValue(oldName, out toRename);


            if (toRename != null)
            {
                // The entry is removed before it is re-added under newName. If newName is already
                // a key, Add throws after the old entry is gone.
                ImagePanelRoiElementList.Remove(oldName);
                ImagePanelRoiElementList.Add(newName, toRename);
            }
           
        }
   
    }
}
