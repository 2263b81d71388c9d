/*
 * Keeps a client-side copy of one guild's networked state and refreshes it from state-update
 * packets. Process takes a packet, and for the state-update RPC it first loads the inherited
 * update mask with ReadMask and then calls UpdateAttribute. UpdateAttribute goes through the mask
 * entries in a fixed order. For each flagged group it reads that group's values from the buffer
 * into the private attribute struct, then calls the matching virtual OnUpdate hook with the values
 * it just stored. Public properties read and write the same struct, but writing a property never
 * calls a hook.
 */
using Dradenia.Network;

/// <summary>
/// Subclasses override the empty OnUpdate hooks to react to incoming changes. Because the class is
/// abstract, only a derived type can be created.
/// </summary>
public abstract class RTPGuild_Client : NetObject
{

    /// <summary>
    /// Each member is a number passed to m_updateMask.IsUpdated, and it selects one group of
    /// fields. The members are not bit flags: idMask is 1 and every later member is one more than
    /// the member before it. So nameMask is 2 and warStartTimeMask is 24.
    /// </summary>
    private enum UpdateMask : ushort
    {
        /// <summary>
        /// Numbering starts at 1, so no member is 0. Inserting or reordering members renumbers
        /// every member after that point, and those values must stay in step with the sender.
        /// </summary>
        idMask = 1,
        nameMask,
        levelMask,
        expMask,
        nextLVexpMask,
        infoMask,
        announcementMask,
        /// <summary>
        /// One entry covers six bytes: battleElement and element1 to element5. They always arrive
        /// together.
        /// </summary>
        elementsMask,
        buffMask,
        memberSizeMask,
        battlePointMask,
        rankMask,
        battleInfoMask,
        /// <summary>
        /// The ten defensive-post entries run from 14 (defPost1Mask) to 23 (defPost10Mask). Each
        /// one covers the five defPost fields with the same suffix number.
        /// </summary>
        defPost1Mask,
        defPost2Mask,
        defPost3Mask,
        defPost4Mask,
        defPost5Mask,
        defPost6Mask,
        defPost7Mask,
        defPost8Mask,
        defPost9Mask,
        defPost10Mask,
        /// <summary>
        /// This is the last entry, with value 24. Any new entry added after it continues from 25.
        /// </summary>
        warStartTimeMask
    }

    /// <summary>
    /// Holds every synchronized value in one struct. Before any update arrives, the numbers are 0
    /// and the strings are null.
    /// </summary>
    private struct _fields
    {
        public uint UID;
        public string name;
        public ushort level;
        public uint exp;
        public uint nextLVexp;
        public string info;
        public string announcement;
        /// <summary>
        /// battleElement and element1 to element5 share elementsMask, so UpdateAttribute always
        /// overwrites all six at once.
        /// </summary>
        public byte battleElement;
        public byte element1;
        public byte element2;
        public byte element3;
        public byte element4;
        public byte element5;
        /// <summary>
        /// buffID and buffEndTime are read as a pair under buffMask.
        /// </summary>
        public uint buffID;
        public uint buffEndTime;
        /// <summary>
        /// memberSize and memberMaxSize arrive together under memberSizeMask, and so do battlePoint
        /// and nextBPRecover under battlePointMask.
        /// </summary>
        public uint memberSize;
        public uint memberMaxSize;
        public uint battlePoint;
        public uint nextBPRecover;
        public uint rank;
        /// <summary>
        /// defendGuildUID, defendGuildName and defendGuildLv form the battleInfoMask group, read in
        /// that order.
        /// </summary>
        public uint defendGuildUID;
        public string defendGuildName;
        public ushort defendGuildLv;
        /// <summary>
        /// Each of the ten post slots has five fields: ID, side, name, level and renown. They are
        /// read in exactly this order, for example defPostID1, defPostSide1, defName1, defLevel1,
        /// defRenown1.
        /// </summary>
        public uint defPostID1;
        public byte defPostSide1;
        public string defName1;
        public uint defLevel1;
        public uint defRenown1;
        public uint defPostID2;
        public byte defPostSide2;
        public string defName2;
        public uint defLevel2;
        public uint defRenown2;
        public uint defPostID3;
        public byte defPostSide3;
        public string defName3;
        public uint defLevel3;
        public uint defRenown3;
        public uint defPostID4;
        public byte defPostSide4;
        public string defName4;
        public uint defLevel4;
        public uint defRenown4;
        public uint defPostID5;
        public byte defPostSide5;
        public string defName5;
        public uint defLevel5;
        public uint defRenown5;
        public uint defPostID6;
        public byte defPostSide6;
        public string defName6;
        public uint defLevel6;
        public uint defRenown6;
        public uint defPostID7;
        public byte defPostSide7;
        public string defName7;
        public uint defLevel7;
        public uint defRenown7;
        public uint defPostID8;
        public byte defPostSide8;
        public string defName8;
        public uint defLevel8;
        public uint defRenown8;
        public uint defPostID9;
        public byte defPostSide9;
        public string defName9;
        public uint defLevel9;
        public uint defRenown9;
        public uint defPostID10;
        public byte defPostSide10;
        public string defName10;
        public uint defLevel10;
        public uint defRenown10;
        public uint warStartTime;
    }

    /// <summary>
    /// This is the only storage for the guild state. The public properties and UpdateAttribute both
    /// read and write it directly. Because it is a struct held in a field, the reads in
    /// UpdateAttribute write straight into this instance.
    /// </summary>
    private _fields attribute;

    /// <summary>
    /// Sets the inherited classId to the guild class identifier from RPC_RTPGuild_Enum.
    /// </summary>
    public RTPGuild_Client()
    {
        classId = (ushort)RPC_RTPGuild_Enum.RTPGuild_CLASSID;
    }

    /// <summary>
    /// The setter only changes the local copy. It calls neither OnUpdateId nor any other hook, and
    /// nothing in this class marks the value as changed.
    /// </summary>
    public uint UID
    {
        get { return attribute.UID; }
        set
        {
            attribute.UID = value;

        }
    }
    /// <summary>
    /// Returns null until an update with nameMask has been read.
    /// </summary>
    public string name
    {
        get { return attribute.name; }
        set
        {
            attribute.name = value;

        }
    }
    /// <summary>
    /// level is a ushort, unlike exp and nextLVexp, which are uint. UpdateAttribute reads it with
    /// the ushort overload of Read.
    /// </summary>
    public ushort level
    {
        get { return attribute.level; }
        set
        {
            attribute.level = value;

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
    /// <summary>
    /// info and announcement are strings. Like name, they stay null until their first update.
    /// </summary>
    public string info
    {
        get { return attribute.info; }
        set
        {
            attribute.info = value;

        }
    }
    public string announcement
    {
        get { return attribute.announcement; }
        set
        {
            attribute.announcement = value;

        }
    }
    /// <summary>
    /// Setting one element byte here leaves the other five unchanged. Only an incoming elementsMask
    /// update replaces all six together.
    /// </summary>
    public byte battleElement
    {
        get { return attribute.battleElement; }
        set
        {
            attribute.battleElement = value;

        }
    }
    public byte element1
    {
        get { return attribute.element1; }
        set
        {
            attribute.element1 = value;

        }
    }
    public byte element2
    {
        get { return attribute.element2; }
        set
        {
            attribute.element2 = value;

        }
    }
    public byte element3
    {
        get { return attribute.element3; }
        set
        {
            attribute.element3 = value;

        }
    }
    public byte element4
    {
        get { return attribute.element4; }
        set
        {
            attribute.element4 = value;

        }
    }
    public byte element5
    {
        get { return attribute.element5; }
        set
        {
            attribute.element5 = value;

        }
    }
    public uint buffID
    {
        get { return attribute.buffID; }
        set
        {
            attribute.buffID = value;

        }
    }
    /// <summary>
    /// This is the second value of the buffMask pair. OnUpdateBuff receives it together with
    /// buffID.
    /// </summary>
    public uint buffEndTime
    {
        get { return attribute.buffEndTime; }
        set
        {
            attribute.buffEndTime = value;

        }
    }
    /// <summary>
    /// memberMaxSize is updated by the same mask entry. A packet with memberSizeMask always
    /// refreshes both values.
    /// </summary>
    public uint memberSize
    {
        get { return attribute.memberSize; }
        set
        {
            attribute.memberSize = value;

        }
    }
    public uint memberMaxSize
    {
        get { return attribute.memberMaxSize; }
        set
        {
            attribute.memberMaxSize = value;

        }
    }
    /// <summary>
    /// nextBPRecover is sent in the same group. A packet with battlePointMask always refreshes both
    /// values.
    /// </summary>
    public uint battlePoint
    {
        get { return attribute.battlePoint; }
        set
        {
            attribute.battlePoint = value;

        }
    }
    public uint nextBPRecover
    {
        get { return attribute.nextBPRecover; }
        set
        {
            attribute.nextBPRecover = value;

        }
    }
    public uint rank
    {
        get { return attribute.rank; }
        set
        {
            attribute.rank = value;

        }
    }
    /// <summary>
    /// The first of the three battleInfoMask values. defendGuildName is null until that group has
    /// arrived once.
    /// </summary>
    public uint defendGuildUID
    {
        get { return attribute.defendGuildUID; }
        set
        {
            attribute.defendGuildUID = value;

        }
    }
    public string defendGuildName
    {
        get { return attribute.defendGuildName; }
        set
        {
            attribute.defendGuildName = value;

        }
    }
    /// <summary>
    /// Read as a ushort, after the string defendGuildName.
    /// </summary>
    public ushort defendGuildLv
    {
        get { return attribute.defendGuildLv; }
        set
        {
            attribute.defendGuildLv = value;

        }
    }
    /// <summary>
    /// Slot 1 of the ten post slots. Its five properties are filled only by a defPost1Mask update.
    /// </summary>
    public uint defPostID1
    {
        get { return attribute.defPostID1; }
        set
        {
            attribute.defPostID1 = value;

        }
    }
    public byte defPostSide1
    {
        get { return attribute.defPostSide1; }
        set
        {
            attribute.defPostSide1 = value;

        }
    }
    /// <summary>
    /// Like the other defName properties, this is null until its slot's first update.
    /// </summary>
    public string defName1
    {
        get { return attribute.defName1; }
        set
        {
            attribute.defName1 = value;

        }
    }
    public uint defLevel1
    {
        get { return attribute.defLevel1; }
        set
        {
            attribute.defLevel1 = value;

        }
    }
    public uint defRenown1
    {
        get { return attribute.defRenown1; }
        set
        {
            attribute.defRenown1 = value;

        }
    }
    public uint defPostID2
    {
        get { return attribute.defPostID2; }
        set
        {
            attribute.defPostID2 = value;

        }
    }
    public byte defPostSide2
    {
        get { return attribute.defPostSide2; }
        set
        {
            attribute.defPostSide2 = value;

        }
    }
    public string defName2
    {
        get { return attribute.defName2; }
        set
        {
            attribute.defName2 = value;

        }
    }
    public uint defLevel2
    {
        get { return attribute.defLevel2; }
        set
        {
            attribute.defLevel2 = value;

        }
    }
    public uint defRenown2
    {
        get { return attribute.defRenown2; }
        set
        {
            attribute.defRenown2 = value;

        }
    }
    public uint defPostID3
    {
        get { return attribute.defPostID3; }
        set
        {
            attribute.defPostID3 = value;

        }
    }
    public byte defPostSide3
    {
        get { return attribute.defPostSide3; }
        set
        {
            attribute.defPostSide3 = value;

        }
    }
    public string defName3
    {
        get { return attribute.defName3; }
        set
        {
            attribute.defName3 = value;

        }
    }
    public uint defLevel3
    {
        get { return attribute.defLevel3; }
        set
        {
            attribute.defLevel3 = value;

        }
    }
    public uint defRenown3
    {
        get { return attribute.defRenown3; }
        set
        {
            attribute.defRenown3 = value;

        }
    }
    public uint defPostID4
    {
        get { return attribute.defPostID4; }
        set
        {
            attribute.defPostID4 = value;

        }
    }
    public byte defPostSide4
    {
        get { return attribute.defPostSide4; }
        set
        {
            attribute.defPostSide4 = value;

        }
    }
    public string defName4
    {
        get { return attribute.defName4; }
        set
        {
            attribute.defName4 = value;

        }
    }
    public uint defLevel4
    {
        get { return attribute.defLevel4; }
        set
        {
            attribute.defLevel4 = value;

        }
    }
    public uint defRenown4
    {
        get { return attribute.defRenown4; }
        set
        {
            attribute.defRenown4 = value;

        }
    }
    public uint defPostID5
    {
        get { return attribute.defPostID5; }
        set
        {
            attribute.defPostID5 = value;

        }
    }
    public byte defPostSide5
    {
        get { return attribute.defPostSide5; }
        set
        {
            attribute.defPostSide5 = value;

        }
    }
    public string defName5
    {
        get { return attribute.defName5; }
        set
        {
            attribute.defName5 = value;

        }
    }
    public uint defLevel5
    {
        get { return attribute.defLevel5; }
        set
        {
            attribute.defLevel5 = value;

        }
    }
    public uint defRenown5
    {
        get { return attribute.defRenown5; }
        set
        {
            attribute.defRenown5 = value;

        }
    }
    /// <summary>
    /// Slot 6 follows the same pattern as every other slot: ID, side, name, level, renown. Its
    /// values are 0 or null until defPost6Mask has been seen.
    /// </summary>
    public uint defPostID6
    {
        get { return attribute.defPostID6; }
        set
        {
            attribute.defPostID6 = value;

        }
    }
    public byte defPostSide6
    {
        get { return attribute.defPostSide6; }
        set
        {
            attribute.defPostSide6 = value;

        }
    }
    public string defName6
    {
        get { return attribute.defName6; }
        set
        {
            attribute.defName6 = value;

        }
    }
    public uint defLevel6
    {
        get { return attribute.defLevel6; }
        set
        {
            attribute.defLevel6 = value;

        }
    }
    public uint defRenown6
    {
        get { return attribute.defRenown6; }
        set
        {
            attribute.defRenown6 = value;

        }
    }
    public uint defPostID7
    {
        get { return attribute.defPostID7; }
        set
        {
            attribute.defPostID7 = value;

        }
    }
    public byte defPostSide7
    {
        get { return attribute.defPostSide7; }
        set
        {
            attribute.defPostSide7 = value;

        }
    }
    public string defName7
    {
        get { return attribute.defName7; }
        set
        {
            attribute.defName7 = value;

        }
    }
    public uint defLevel7
    {
        get { return attribute.defLevel7; }
        set
        {
            attribute.defLevel7 = value;

        }
    }
    public uint defRenown7
    {
        get { return attribute.defRenown7; }
        set
        {
            attribute.defRenown7 = value;

        }
    }
    public uint defPostID8
    {
        get { return attribute.defPostID8; }
        set
        {
            attribute.defPostID8 = value;

        }
    }
    public byte defPostSide8
    {
        get { return attribute.defPostSide8; }
        set
        {
            attribute.defPostSide8 = value;

        }
    }
    public string defName8
    {
        get { return attribute.defName8; }
        set
        {
            attribute.defName8 = value;

        }
    }
    public uint defLevel8
    {
        get { return attribute.defLevel8; }
        set
        {
            attribute.defLevel8 = value;

        }
    }
    public uint defRenown8
    {
        get { return attribute.defRenown8; }
        set
        {
            attribute.defRenown8 = value;

        }
    }
    public uint defPostID9
    {
        get { return attribute.defPostID9; }
        set
        {
            attribute.defPostID9 = value;

        }
    }
    public byte defPostSide9
    {
        get { return attribute.defPostSide9; }
        set
        {
            attribute.defPostSide9 = value;

        }
    }
    public string defName9
    {
        get { return attribute.defName9; }
        set
        {
            attribute.defName9 = value;

        }
    }
    public uint defLevel9
    {
        get { return attribute.defLevel9; }
        set
        {
            attribute.defLevel9 = value;

        }
    }
    public uint defRenown9
    {
        get { return attribute.defRenown9; }
        set
        {
            attribute.defRenown9 = value;

        }
    }
    /// <summary>
    /// Slot 10 is filled only by defPost10Mask, the entry with value 23.
    /// </summary>
    public uint defPostID10
    {
        get { return attribute.defPostID10; }
        set
        {
            attribute.defPostID10 = value;

        }
    }
    public byte defPostSide10
    {
        get { return attribute.defPostSide10; }
        set
        {
            attribute.defPostSide10 = value;

        }
    }
    public string defName10
    {
        get { return attribute.defName10; }
        set
        {
            attribute.defName10 = value;

        }
    }
    public uint defLevel10
    {
        get { return attribute.defLevel10; }
        set
        {
            attribute.defLevel10 = value;

        }
    }
    public uint defRenown10
    {
        get { return attribute.defRenown10; }
        set
        {
            attribute.defRenown10 = value;

        }
    }
    /// <summary>
    /// Filled only by warStartTimeMask, the last entry UpdateAttribute checks.
    /// </summary>
    public uint warStartTime
    {
        get { return attribute.warStartTime; }
        set
        {
            attribute.warStartTime = value;

        }
    }
    /// <summary>
    /// Adds two fixed entries to the shared global gSecretMap, keyed by ushort.
    /// </summary>
    public static int _AddRpcEnum()
    {
        // Assigning through the indexer replaces any value already stored under these keys, so
        // calling this more than once leaves the same two entries.
        Main.gGlobal.gSecretMap[(ushort)21237] = 0x607255E1;
        Main.gGlobal.gSecretMap[(ushort)21272] = 0x5B23721A;
        // Always returns 0. The method has no other result.
        return 0;
    }

    /// <summary>
    /// Routes an incoming RPC for this object. Only RPC_RTPGuild_UP_STATE is handled. Any other
    /// rpcID falls out of the switch, so its packet is not read here.
    /// </summary>
    public override void Process(ushort rpcID, PacketBuff packetBuff)
    {
        switch ((RPC_RTPGuild_Enum)rpcID)
        {
            case RPC_RTPGuild_Enum.RPC_RTPGuild_UP_STATE:
                // ReadMask has to run first, because UpdateAttribute decides which groups to read
                // by querying m_updateMask.
                ReadMask(packetBuff);
                UpdateAttribute(packetBuff);
                break;
        }
    }
    /// <summary>
    /// The hooks are empty here, so an update only changes stored state unless a subclass overrides
    /// them. Each hook is called after its group has been written to attribute, so the property
    /// getters already return the new values inside the hook.
    /// </summary>
    public virtual void OnUpdateId(uint UID)
    {

    }
    public virtual void OnUpdateName(string name)
    {

    }
    public virtual void OnUpdateLevel(ushort level)
    {

    }
    public virtual void OnUpdateExp(uint exp)
    {

    }
    public virtual void OnUpdateNextLVexp(uint nextLVexp)
    {

    }
    public virtual void OnUpdateInfo(string info)
    {

    }
    public virtual void OnUpdateAnnouncement(string announcement)
    {

    }
    /// <summary>
    /// Receives all six element bytes at once, in the order they are read: battleElement first,
    /// then element1 to element5.
    /// </summary>
    public virtual void OnUpdateElements(byte battleElement, byte element1, byte element2, byte element3, byte element4, byte element5)
    {

    }
    public virtual void OnUpdateBuff(uint buffID, uint buffEndTime)
    {

    }
    public virtual void OnUpdateMemberSize(uint memberSize, uint memberMaxSize)
    {

    }
    public virtual void OnUpdateBattlePoint(uint battlePoint, uint nextBPRecover)
    {

    }
    public virtual void OnUpdateRank(uint rank)
    {

    }
    /// <summary>
    /// The arguments follow the read order of battleInfoMask: the UID, then the name, then the
    /// ushort level.
    /// </summary>
    public virtual void OnUpdateBattleInfo(uint defendGuildUID, string defendGuildName, ushort defendGuildLv)
    {

    }
    /// <summary>
    /// Called once per defPost1Mask update, with the slot's five values in read order. The other
    /// nine slot hooks follow the same pattern for their own suffix numbers.
    /// </summary>
    public virtual void OnUpdateDefPost1(uint defPostID1, byte defPostSide1, string defName1, uint defLevel1, uint defRenown1)
    {

    }
    public virtual void OnUpdateDefPost2(uint defPostID2, byte defPostSide2, string defName2, uint defLevel2, uint defRenown2)
    {

    }
    public virtual void OnUpdateDefPost3(uint defPostID3, byte defPostSide3, string defName3, uint defLevel3, uint defRenown3)
    {

    }
    public virtual void OnUpdateDefPost4(uint defPostID4, byte defPostSide4, string defName4, uint defLevel4, uint defRenown4)
    {

    }
    public virtual void OnUpdateDefPost5(uint defPostID5, byte defPostSide5, string defName5, uint defLevel5, uint defRenown5)
    {

    }
    public virtual void OnUpdateDefPost6(uint defPostID6, byte defPostSide6, string defName6, uint defLevel6, uint defRenown6)
    {

    }
    public virtual void OnUpdateDefPost7(uint defPostID7, byte defPostSide7, string defName7, uint defLevel7, uint defRenown7)
    {

    }
    public virtual void OnUpdateDefPost8(uint defPostID8, byte defPostSide8, string defName8, uint defLevel8, uint defRenown8)
    {

    }
    public virtual void OnUpdateDefPost9(uint defPostID9, byte defPostSide9, string defName9, uint defLevel9, uint defRenown9)
    {

    }
    public virtual void OnUpdateDefPost10(uint defPostID10, byte defPostSide10, string defName10, uint defLevel10, uint defRenown10)
    {

    }
    /// <summary>
    /// The last hook UpdateAttribute can call during an update.
    /// </summary>
    public virtual void OnUpdateWarStartTime(uint warStartTime)
    {

    }
    /// <summary>
    /// Reads only the groups whose entry is flagged in m_updateMask, in the fixed order from idMask
    /// through warStartTimeMask. Values go into the same buffer stream one after another, so the
    /// order of these blocks and of the reads inside each block has to match what the sender wrote.
    /// Reordering them would shift every later value. Groups that are not flagged are skipped and
    /// keep their previous values. For example, a mask with only levelMask and buffMask set reads a
    /// ushort, then two uints, and calls OnUpdateLevel and then OnUpdateBuff.
    /// </summary>
    public override void UpdateAttribute(PacketBuff packetBuff)
    {
        // Each block reads its data first and calls its hook second. The hook always sees the data
        // already stored.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
        {
            packetBuff.Read(ref attribute.UID);
            OnUpdateId(attribute.UID);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.nameMask))
        {
            packetBuff.Read(ref attribute.name);
            OnUpdateName(attribute.name);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.levelMask))
        {
            packetBuff.Read(ref attribute.level);
            OnUpdateLevel(attribute.level);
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
        if (m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
        {
            packetBuff.Read(ref attribute.info);
            OnUpdateInfo(attribute.info);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.announcementMask))
        {
            packetBuff.Read(ref attribute.announcement);
            OnUpdateAnnouncement(attribute.announcement);
        }
        // Six single-byte reads in sequence. A single IsUpdated check controls all of them.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.elementsMask))
        {
            packetBuff.Read(ref attribute.battleElement);
            packetBuff.Read(ref attribute.element1);
            packetBuff.Read(ref attribute.element2);
            packetBuff.Read(ref attribute.element3);
            packetBuff.Read(ref attribute.element4);
            packetBuff.Read(ref attribute.element5);
            OnUpdateElements(attribute.battleElement, attribute.element1, attribute.element2, attribute.element3, attribute.element4, attribute.element5);
        }
        // buffID is read before buffEndTime, and both are read before OnUpdateBuff is called.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.buffMask))
        {
            packetBuff.Read(ref attribute.buffID);
            packetBuff.Read(ref attribute.buffEndTime);
            OnUpdateBuff(attribute.buffID, attribute.buffEndTime);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.memberSizeMask))
        {
            packetBuff.Read(ref attribute.memberSize);
            packetBuff.Read(ref attribute.memberMaxSize);
            OnUpdateMemberSize(attribute.memberSize, attribute.memberMaxSize);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.battlePointMask))
        {
            packetBuff.Read(ref attribute.battlePoint);
            packetBuff.Read(ref attribute.nextBPRecover);
            OnUpdateBattlePoint(attribute.battlePoint, attribute.nextBPRecover);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.rankMask))
        {
            packetBuff.Read(ref attribute.rank);
            OnUpdateRank(attribute.rank);
        }
        // A string sits between two numbers here: uint, then string, then ushort.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.battleInfoMask))
        {
            packetBuff.Read(ref attribute.defendGuildUID);
            packetBuff.Read(ref attribute.defendGuildName);
            packetBuff.Read(ref attribute.defendGuildLv);
            OnUpdateBattleInfo(attribute.defendGuildUID, attribute.defendGuildName, attribute.defendGuildLv);
        }
        // All ten slot blocks read their five fields in the same order, so they all consume the
        // same kinds of values.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost1Mask))
        {
            packetBuff.Read(ref attribute.defPostID1);
            packetBuff.Read(ref attribute.defPostSide1);
            packetBuff.Read(ref attribute.defName1);
            packetBuff.Read(ref attribute.defLevel1);
            packetBuff.Read(ref attribute.defRenown1);
            OnUpdateDefPost1(attribute.defPostID1, attribute.defPostSide1, attribute.defName1, attribute.defLevel1, attribute.defRenown1);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost2Mask))
        {
            packetBuff.Read(ref attribute.defPostID2);
            packetBuff.Read(ref attribute.defPostSide2);
            packetBuff.Read(ref attribute.defName2);
            packetBuff.Read(ref attribute.defLevel2);
            packetBuff.Read(ref attribute.defRenown2);
            OnUpdateDefPost2(attribute.defPostID2, attribute.defPostSide2, attribute.defName2, attribute.defLevel2, attribute.defRenown2);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost3Mask))
        {
            packetBuff.Read(ref attribute.defPostID3);
            packetBuff.Read(ref attribute.defPostSide3);
            packetBuff.Read(ref attribute.defName3);
            packetBuff.Read(ref attribute.defLevel3);
            packetBuff.Read(ref attribute.defRenown3);
            OnUpdateDefPost3(attribute.defPostID3, attribute.defPostSide3, attribute.defName3, attribute.defLevel3, attribute.defRenown3);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost4Mask))
        {
            packetBuff.Read(ref attribute.defPostID4);
            packetBuff.Read(ref attribute.defPostSide4);
            packetBuff.Read(ref attribute.defName4);
            packetBuff.Read(ref attribute.defLevel4);
            packetBuff.Read(ref attribute.defRenown4);
            OnUpdateDefPost4(attribute.defPostID4, attribute.defPostSide4, attribute.defName4, attribute.defLevel4, attribute.defRenown4);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost5Mask))
        {
            packetBuff.Read(ref attribute.defPostID5);
            packetBuff.Read(ref attribute.defPostSide5);
            packetBuff.Read(ref attribute.defName5);
            packetBuff.Read(ref attribute.defLevel5);
            packetBuff.Read(ref attribute.defRenown5);
            OnUpdateDefPost5(attribute.defPostID5, attribute.defPostSide5, attribute.defName5, attribute.defLevel5, attribute.defRenown5);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost6Mask))
        {
            packetBuff.Read(ref attribute.defPostID6);
            packetBuff.Read(ref attribute.defPostSide6);
            packetBuff.Read(ref attribute.defName6);
            packetBuff.Read(ref attribute.defLevel6);
            packetBuff.Read(ref attribute.defRenown6);
            OnUpdateDefPost6(attribute.defPostID6, attribute.defPostSide6, attribute.defName6, attribute.defLevel6, attribute.defRenown6);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost7Mask))
        {
            packetBuff.Read(ref attribute.defPostID7);
            packetBuff.Read(ref attribute.defPostSide7);
            packetBuff.Read(ref attribute.defName7);
            packetBuff.Read(ref attribute.defLevel7);
            packetBuff.Read(ref attribute.defRenown7);
            OnUpdateDefPost7(attribute.defPostID7, attribute.defPostSide7, attribute.defName7, attribute.defLevel7, attribute.defRenown7);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost8Mask))
        {
            packetBuff.Read(ref attribute.defPostID8);
            packetBuff.Read(ref attribute.defPostSide8);
            packetBuff.Read(ref attribute.defName8);
            packetBuff.Read(ref attribute.defLevel8);
            packetBuff.Read(ref attribute.defRenown8);
            OnUpdateDefPost8(attribute.defPostID8, attribute.defPostSide8, attribute.defName8, attribute.defLevel8, attribute.defRenown8);
        }
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost9Mask))
        {
            packetBuff.Read(ref attribute.defPostID9);
            packetBuff.Read(ref attribute.defPostSide9);
            packetBuff.Read(ref attribute.defName9);
            packetBuff.Read(ref attribute.defLevel9);
            packetBuff.Read(ref attribute.defRenown9);
            OnUpdateDefPost9(attribute.defPostID9, attribute.defPostSide9, attribute.defName9, attribute.defLevel9, attribute.defRenown9);
        }
        // The last slot block, controlled by mask value 23.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.defPost10Mask))
        {
            packetBuff.Read(ref attribute.defPostID10);
            packetBuff.Read(ref attribute.defPostSide10);
            packetBuff.Read(ref attribute.defName10);
            packetBuff.Read(ref attribute.defLevel10);
            packetBuff.Read(ref attribute.defRenown10);
            OnUpdateDefPost10(attribute.defPostID10, attribute.defPostSide10, attribute.defName10, attribute.defLevel10, attribute.defRenown10);
        }
        // The final check. After it, nothing more is read from the buffer for this update.
        if (m_updateMask.IsUpdated((ushort)UpdateMask.warStartTimeMask))
        {
            packetBuff.Read(ref attribute.warStartTime);
            OnUpdateWarStartTime(attribute.warStartTime);
        }
    }
}
