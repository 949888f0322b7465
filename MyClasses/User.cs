/*
 * Defines a user record as a protobuf-net contract; fields tagged 1 to 12 travel on the wire, and
 * connectionID stays local to the process.
 */
using ProtoBuf;
namespace MyClasses
{
    [ProtoContract]
    public class User
    {
        [ProtoMember(1)]
        public long id;
        [ProtoMember(2)]
        public long fakeid;
        [ProtoMember(3)]
        public string unionid;
        [ProtoMember(4)]
        public string nickname;
        [ProtoMember(5)]
        public int sex;
        [ProtoMember(6)]
        public string headimgurl;
        [ProtoMember(7)]
        public int game;
        [ProtoMember(8)]
        public int desk;
        [ProtoMember(9)]
        public int seat;
        [ProtoMember(10)]
        public int card;
        [ProtoMember(11)]
        public int benefit;
        [ProtoMember(12)]
        public string ip;
        /// <summary>
        /// connectionID has no ProtoMember, so protobuf-net skips it, and a User read from the wire
        /// has 0 here.
        /// </summary>
        public int connectionID;
    }
}
