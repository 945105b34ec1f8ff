/*
 * Runtime half of the state indicator. Start and Stop reset the color swatch and the state-name
 * label. ReceiveStates shows the state items whose configuration is one of StateEntities, looking
 * up each state value's color and name in StateValueDescriptors. StateEntities is rebuilt from the
 * first configuration node each time the nodes change. Live data items are ignored and
 * ReceiveLiveData reports false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    public partial class MimicStateIndicator : IMimicRuntimeComponent
    {
        public bool IsRunning { get; private set; }
        public IEnumerable<ILantariaStateEntity> StateEntities { get; private set; }

        public void Start(MimicRuntimeContext context)
        {
            // The context is not used; starting only clears any value left over from an earlier
            // run.
            IsRunning = true;
            ClearCurrentStateIndicatorValue();
        }

        public void Stop()
        {
            IsRunning = false;
            ClearCurrentStateIndicatorValue();
        }

        public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
        {
            return false;
        }

        public List<IConfigurationNode> RecursivelyGetChildren(IConfigurationNode node)
        {
            // Direct children come first, then each child's subtree is appended; for A with
            // children B and C, and B with child D, the result is [B, C, D].
            var children = node.GetChildren().ToList();
            var result = new List<IConfigurationNode>(children);

            foreach (var child in children)
            {
                result.AddRange(RecursivelyGetChildren(child));
            }

            return result;
        }

        public void ReceiveStates(IEnumerable<ILantariaStateItem> stateItems)
        {
            // State items may arrive off the UI thread, so the label and panel updates are
            // marshalled onto it.
            this.InvokeIfRequired(() =>
                                  {
                                      // Items are applied oldest first, so when several match, the
                                      // one with the latest TimeStampBegin is left on screen;
                                      // items at t=1 and t=2 end showing t=2.
                                      foreach (var stateItem in stateItems.OrderBy(s => s.TimeStampBegin))
                                      {
                                          // StateEntities stays null until
                                          // HandleConfigurationNodesChanged runs, and until then
                                          // every item is skipped.
                                          if (StateEntities != null && StateEntities.Contains(stateItem.Configuration))
                                          {
                                              var descriptor = StateValueDescriptors.FirstOrDefault(d => d.StateValueId.Equals(stateItem.StateValue.Id));

                                              // A state value with no descriptor leaves the
                                              // previous color and name in place.
                                              if (descriptor != null)
                                              {
                                                  _stateColorPanel.BackColor = descriptor.Color;
                                                  _stateNameLabel.Text = descriptor.UseAutoName
                                                                                   ? descriptor.DefaultStateValueName
                                                                                   : descriptor.NewStateValueName;
                                              }
                                          }
                                      }
                                  });
        }

        protected override void HandleConfigurationNodesChanged()
        {
            // Only the first node counts, so a control bound to a non-state node gets an empty
            // list and ignores all state items.
            StateEntities = GetMachineStateEntities();
        }

        private List<ILantariaStateEntity> GetMachineStateEntities()
        {
            IConfigurationNode firstConfigNode = ConfigurationNodes.FirstOrDefault();

            if (firstConfigNode == null)
            {
                return new List<ILantariaStateEntity>();
            }

            if (firstConfigNode is ILantariaStateEntity state)
            {
                return new List<ILantariaStateEntity>() {state};
            }

            return new List<ILantariaStateEntity>();
        }

        private void ClearCurrentStateIndicatorValue()
        {
            // Transparent with empty text is the "no value" look that is shown between runs.
            _stateColorPanel.BackColor = Color.Transparent;
            _stateNameLabel.Text = string.Empty;
        }
    }
}
