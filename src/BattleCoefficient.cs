/*
 * Holds one configuration row of fourteen float coefficients, stored as seven ke/beike pairs under
 * an id, readable from JSON, protobuf or a column-mapped table. GetCoefficientByIndex presents the
 * pairs as one flat index space.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]


public class BattleCoefficient
{

    /// <summary>
    /// Protobuf tags 1 to 15 identify each field on the wire, so renumbering or reusing a tag stops
    /// earlier serialized data from reading back into the same fields.
    /// </summary>
    [JSonMember][ProtoMember(1)][Column("id")] public int id;
    [JSonMember][ProtoMember(2)][Column("ke0")] public float ke0;
    [JSonMember][ProtoMember(3)][Column("beike0")] public float beike0;
    [JSonMember][ProtoMember(4)][Column("ke1")] public float ke1;
    [JSonMember][ProtoMember(5)][Column("beike1")] public float beike1;
    [JSonMember][ProtoMember(6)][Column("ke2")] public float ke2;
    [JSonMember][ProtoMember(7)][Column("beike2")] public float beike2;
    [JSonMember][ProtoMember(8)][Column("ke3")] public float ke3;
    [JSonMember][ProtoMember(9)][Column("beike3")] public float beike3;
    [JSonMember][ProtoMember(10)][Column("ke4")] public float ke4;
    [JSonMember][ProtoMember(11)][Column("beike4")] public float beike4;
    [JSonMember][ProtoMember(12)][Column("ke5")] public float ke5;
    [JSonMember][ProtoMember(13)][Column("beike5")] public float beike5;
    [JSonMember][ProtoMember(14)][Column("ke6")] public float ke6;
    [JSonMember][ProtoMember(15)][Column("beike6")] public float beike6;


    /// <summary>
    /// Even index 2k returns ke k and odd index 2k+1 returns beike k; for example 5 gives beike2
    /// and 12 gives ke6. Any index outside 0 to 13, negatives included, falls to the default and
    /// returns 1F.
    /// </summary>
    public float GetCoefficientByIndex(int index)
    {
        // This start value is what the default branch returns.
        float ret = 1F;
        switch (index)
        {
            case 0:
                ret = ke0;
                break;
            case 1:
                ret = beike0;
                break;
            case 2:
                ret = ke1;
                break;
            case 3:
                ret = beike1;
                break;
            case 4:
                ret = ke2;
                break;
            case 5:
                ret = beike2;
                break;
            case 6:
                ret = ke3;
                break;
            case 7:
                ret = beike3;
                break;
            case 8:
                ret = ke4;
                break;
            case 9:
                ret = beike4;
                break;
            case 10:
                ret = ke5;
                break;
            case 11:
                ret = beike5;
                break;
            case 12:
                ret = ke6;
                break;
            case 13:
                ret = beike6;
                break;
            default:
                break;
        }
        return ret;
    }
}
