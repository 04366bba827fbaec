using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>The players found on the network, in the 32 slots of the shared discovery table.</summary>
    public class BluOSInfo : BluOSBase
    {
        public SPlusIntegerDelegate UpdateSystemInformation;

        /// <summary>Joins the shared discovery (adapter 0); the count is published now and on every change.</summary>
        public void Initialise()
        {
            Discovery.Changed += Publish;
            Discovery.Start(0);
            Publish();
        }

        void Publish() => UpdateSystemInformation?.Invoke(Discovery.UsedSlots);

        /// <summary>Pins a name to a slot; an empty name unpins it.</summary>
        public void IdentifySlotByName(ushort slot, SimplSharpString name) => Discovery.Pin(slot, name);

        public SimplSharpString GetPlayerNameByIndex(ushort slot) => Discovery.SlotName(slot);

        public ushort GetPlayerOnlineStateByIndex(ushort slot) => (ushort)(Discovery.InSlot(slot)?.Online == true ? 1 : 0);
    }
}
