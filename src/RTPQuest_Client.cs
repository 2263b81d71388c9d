/// <summary>
/// Client-side copy of a networked quest object that keeps a quest id, an owner id and a status
/// byte in one private struct. Process handles just the state-update RPC: it reads the update mask
/// and then lets UpdateAttribute read each flagged field. _AddRpcEnum stores fixed numbers for two
/// RPC ids in a global map and returns 0.
/// </summary>
public abstract class RTPQuest_Client : Dradenia.Network.NetObject
{
    private enum UpdateMask : ushort
    {
        infoMask = 1,
        ownerMask = 2,
        statusMask = 3,
    }

    private struct _fields
    {
        public uint quest_id;
        public uint Owner_ID;
        public byte status;
    }

    private _fields attribute;
    public RTPQuest_Client()
    {
        this.classId = (ushort)RPC_RTPQuest_Enum.RTPQuest_CLASSID;
    }
    public uint quest_id { get { return this.attribute.quest_id; } set { this.attribute.quest_id = value; } }
    public uint Owner_ID { get { return this.attribute.Owner_ID; } set { this.attribute.Owner_ID = value; } }
    public byte status { get { return this.attribute.status; } set { this.attribute.status = value; } }

    public static int _AddRpcEnum()
    {
        Main.gGlobal.gSecretMap[(ushort)RPC_RTPQuest_Enum.RPC_RTPQuest_TEST] = 1281380597u;
        Main.gGlobal.gSecretMap[(ushort)RPC_RTPQuest_Enum.RPC_RTPQuest_TEST_TWO] = 1743536604u;
        return 0;
    }

    public override void Process(ushort rpcID, Dradenia.Network.PacketBuff packetBuff)
    {
        // Any other rpc id matches no case and leaves the buffer unread.
        switch ((RPC_RTPQuest_Enum)rpcID)
        {
            case RPC_RTPQuest_Enum.RPC_RTPQuest_UP_STATE:
                {
                   // The mask has to be read first, because UpdateAttribute uses it to decide
                   // which fields to take from the buffer.
                   ReadMask(packetBuff);
           
            UpdateAttribute(packetBuff);
                    break;
                }
        }
    }

    public override void UpdateAttribute(Dradenia.Network.PacketBuff packetBuff)
    {
       // Fields are read in the order quest_id, Owner_ID, status, which must match the sender's
       // write order; a field whose flag is unset is skipped and keeps its old value.
       if (this.m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
       {
           packetBuff.Read(ref this.attribute.quest_id);
       }
       if (this.m_updateMask.IsUpdated((ushort)UpdateMask.ownerMask))
       {
           packetBuff.Read(ref this.attribute.Owner_ID);
       }
       if (this.m_updateMask.IsUpdated((ushort)UpdateMask.statusMask))
       {
           packetBuff.Read(ref this.attribute.status);
       }
    }
}
