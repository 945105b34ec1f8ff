/*
 * Wraps one manageable rack card as a grid row. The read-only columns pass straight through to the
 * card, while Managed and IpAddress compare the card's ManagedBy with the Telvodex2 card given to
 * the constructor. Writes go directly to the card and set Helper.HasChanges when the setter
 * decides a change is needed.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using System;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes
{
    public partial class Telvodex2CardPane
    {
        /// <summary>
        /// Grid row for one rack card, as seen from this card: Managed and IpAddress are read and
        /// written relative to m_telvodex2Card.
        /// </summary>
        private class ManagedCardInfo
        {
            private readonly IVm600ManageableCard m_card;
            private readonly Telvodex2Card m_telvodex2Card;

            #region Properties

            public string Name => m_card.Name;

            public string Type => m_card.Type.Name;

            public string SerialNumber => m_card.SerialNumber;

            public int Slot => m_card.SlotNumber;

            public bool Managed
            {
                // True only when the card is in OtherCardInRack mode and points at this Telvodex2
                // card, so a card managed by a different card reads false.
                get => m_card.ManagedByMode == Vm600ManagedByMode.OtherCardInRack && m_card.ManagedBy == m_telvodex2Card;
                set
                {
                    // Only ManagedBy is written, never ManagedByMode. Setting true on a card
                    // already managed here, or false on a card managed elsewhere, changes nothing
                    // and leaves HasChanges untouched.
                    if (value && m_card.ManagedBy != m_telvodex2Card)
                    {
                        m_card.ManagedBy = m_telvodex2Card;
                        Helper.HasChanges = true;
                    }
                    else if (!value && m_card.ManagedBy == m_telvodex2Card)
                    {
                        m_card.ManagedBy = null;
                        Helper.HasChanges = true;
                    }
                }
            }

            /// <summary>
            /// Flag test: any ActivationState with the Disabled bit set reads as not enabled,
            /// whatever other bits it carries.
            /// </summary>
            public bool Enabled => (m_card.ActivationState & Lantaria.Common.Configuration.ActivationState.Disabled) != Lantaria.Common.Configuration.ActivationState.Disabled;

            public string IpAddress
            {
                // A card with no management address shows an empty string rather than null.
                get => m_card.ManagementIpAddress?.ToString() ?? string.Empty;
                set
                {
                    // Edits are ignored unless this Telvodex2 card manages the row's card.
                    if (m_card.ManagedBy == m_telvodex2Card)
                    {
                        if (m_card.ManagementIpAddress == null || !string.Equals(value, m_card.ManagementIpAddress.ToString()))
                        {
                            // Text that IPAddress.TryParse rejects leaves the stored address as it
                            // was.
                            if (IPAddress.TryParse(value, out var ipAddress))
                            {
                                m_card.ManagementIpAddress = ipAddress;
                            }

                            Helper.HasChanges = true;
                        }
                    }
                }
            }

            #endregion

            /// <summary>
            /// Both references are required; a null for either throws ArgumentNullException.
            /// </summary>
            public ManagedCardInfo(IVm600ManageableCard card, Telvodex2Card telvodex2Card)
            {
                m_card = card ?? throw new ArgumentNullException(nameof(card));
                m_telvodex2Card = telvodex2Card ?? throw new ArgumentNullException(nameof(telvodex2Card));
            }
        }
    }
}
