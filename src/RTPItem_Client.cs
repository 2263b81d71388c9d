/*
 * Keeps a client-side copy of one item's networked state and refreshes it from state-update
 * packets. Process handles the state-update RPC by loading the inherited mask with ReadMask and
 * then calling UpdateAttribute. UpdateAttribute reads each flagged group in fixed order into the
 * private attribute struct and then calls the matching virtual OnUpdate hook. The properties
 * expose the same struct, and setting them calls no hook.
 */
using Dradenia.Network;
public abstract class RTPItem_Client : NetObject
{

    /// <summary>
    /// The values run from 1 (idMask) to 9 (safeLockMask) in declaration order. Each is passed to
    /// m_updateMask.IsUpdated to select one group.
    /// </summary>
    private enum UpdateMask : ushort
    {
        idMask = 1,
        /// <summary>
        /// infoMask controls the item_id field, and OnUpdateInfo receives item_id.
        /// </summary>
        infoMask,
        ownerMask,
        rareMask,
        LVMask,
        expMask,
        nextLVexpMask,
        attributeMask,
        safeLockMask
    }

    /// <summary>
    /// Numbers start at 0 until their group is first received. attributeMask covers base_STR,
    /// base_INT and base_ARMS together.
    /// </summary>
    private struct _fields
    {
        public uint UID;
        public uint item_id;
        public uint Owner_ID;
        public byte Rare;
        public ushort LV;
        public uint exp;
        public uint nextLVexp;
        public uint base_STR;
        public uint base_INT;
        public uint base_ARMS;
        public byte safeLock;
    }

    private _fields attribute;

    /// <summary>
    /// Sets the inherited classId to the item class identifier.
    /// </summary>
    public RTPItem_Client()
    {
        classId = (ushort)RPC_RTPItem_Enum.RTPItem_CLASSID;
    }

    /// <summary>
    /// The setter only changes the local copy. It raises no hook.
    /// </summary>
    public uint UID
    {
        get { return attribute.UID; }
        set
        {
            attribute.UID = value;

        }
    }
    public uint item_id
    {
        get { return attribute.item_id; }
        set
        {
            attribute.item_id = value;

        }
    }
    public uint Owner_ID
    {
        get { return attribute.Owner_ID; }
        set
        {
            attribute.Owner_ID = value;

        }
    }
    public byte Rare
    {
        get { return attribute.Rare; }
        set
        {
            attribute.Rare = value;

        }
    }
    public ushort LV
    {
        get { return attribute.LV; }
        set
        {
            attribute.LV = value;

        }
    }
    public uint exp
    {
        get { return attribute.exp; }
        set
        {
            attribute.exp = value;

        }
    }
    public uint nextLVexp
    {
        get { return attribute.nextLVexp; }
        set
        {
            attribute.nextLVexp = value;

        }
    }
    public uint base_STR
    {
        get { return attribute.base_STR; }
        set
        {
            attribute.base_STR = value;

        }
    }
    public uint base_INT
    {
        get { return attribute.base_INT; }
        set
        {
            attribute.base_INT = value;

        }
    }
    public uint base_ARMS
    {
        get { return attribute.base_ARMS; }
        set
        {
            attribute.base_ARMS = value;

        }
    }
    public byte safeLock
    {
        get { return attribute.safeLock; }
        set
        {
            attribute.safeLock = value;

        }
    }
    /// <summary>
    /// Adds two fixed entries to the shared global gSecretMap and always returns 0. Repeated calls
    /// overwrite the same keys.
    /// </summary>
    public static int _AddRpcEnum()
    {
        Main.gGlobal.gSecretMap[(ushort)20255] = 0x18E14B2C;
        Main.gGlobal.gSecretMap[(ushort)20225] = 0x3BFF45F4;
        return 0;
    }

    /// <summary>
    /// Only RPC_RTPItem_UP_STATE is handled, and ReadMask must run before UpdateAttribute. Other
    /// rpcIDs are ignored.
    /// </summary>
    public override void Process(ushort rpcID, PacketBuff packetBuff)
    {
        switch ((RPC_RTPItem_Enum)rpcID)
        {
            case RPC_RTPItem_Enum.RPC_RTPItem_UP_STATE:
                ReadMask(packetBuff);
                UpdateAttribute(packetBuff);
                break;
        }
    }
    public virtual void OnUpdateId(uint UID)
    {

    }
    public virtual void OnUpdateInfo(uint item_id)
    {

    }
    public virtual void OnUpdateOwner(uint Owner_ID)
    {

    }
    public virtual void OnUpdateRare(byte Rare)
    {

    }
    public virtual void OnUpdateLV(ushort LV)
    {

    }
    public virtual void OnUpdateExp(uint exp)
    {

    }
    public virtual void OnUpdateNextLVexp(uint nextLVexp)
    {

    }
    /// <summary>
    /// Receives all three base values from one attributeMask update, in read order.
    /// </summary>
    public virtual void OnUpdateAttribute(uint base_STR, uint base_INT, uint base_ARMS)
    {

    }
    public virtual void OnUpdateSafeLock(byte safeLock)
    {

    }
    /// <summary>
    /// The block order, and the read order inside each block, must match the sender's write order,
    /// because the values come one after another from the same buffer. Groups that are not flagged
    /// keep their old values.
    /// </summary>
    public override void UpdateAttribute(PacketBuff packetBuff)
    {
        if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
        {
            packetBuff.Read(ref attribute.UID);
            OnUpdateId(attribute.UID);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
        {
            packetBuff.Read(ref attribute.item_id);
            OnUpdateInfo(attribute.item_id);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.ownerMask))
        {
            packetBuff.Read(ref attribute.Owner_ID);
            OnUpdateOwner(attribute.Owner_ID);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.rareMask))
        {
            packetBuff.Read(ref attribute.Rare);
            OnUpdateRare(attribute.Rare);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.LVMask))
        {
            packetBuff.Read(ref attribute.LV);
            OnUpdateLV(attribute.LV);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.expMask))
        {
            packetBuff.Read(ref attribute.exp);
            OnUpdateExp(attribute.exp);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.nextLVexpMask))
        {
            packetBuff.Read(ref attribute.nextLVexp);
            OnUpdateNextLVexp(attribute.nextLVexp);
        }
        // Three uint reads under one mask entry. They are stored before OnUpdateAttribute is
        // called.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.attributeMask))
        {
            packetBuff.Read(ref attribute.base_STR);
            packetBuff.Read(ref attribute.base_INT);
            packetBuff.Read(ref attribute.base_ARMS);
            OnUpdateAttribute(attribute.base_STR, attribute.base_INT, attribute.base_ARMS);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.safeLockMask))
        {
            packetBuff.Read(ref attribute.safeLock);
            OnUpdateSafeLock(attribute.safeLock);
        }
    }
}
