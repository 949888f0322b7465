/*
 * Defines the protobuf-net contract for a shop as a list of Good entries, each holding card, price
 * and discount integers.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace MyClasses
{
    [ProtoContract]
    [ProtoInclude(1, typeof(Good))]
    public class Shop
    {
        [ProtoMember(1)]
        public List<Good> goods = new List<Good>();
    }
    [ProtoContract]
    public class Good
    {
        [ProtoMember(1)]
        public int card;
        [ProtoMember(2)]
        public int price;
        [ProtoMember(3)]
        public int discount;
    }
}
