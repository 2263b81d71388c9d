/*
 * Contract for types that read and write themselves through a PacketBuff.
 */
using UnityEngine;

namespace Dradenia.Network
{
    public interface IPacketBuff  
    {
        void Read(PacketBuff packetBuff);
        void Write(PacketBuff packetBuff);
    }
}
