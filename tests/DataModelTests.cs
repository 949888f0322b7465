// The data model: every MyClasses type written and read back through Joy1Client, which runs
// MyProtoSeril.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using PriroTro;
using ProtoBuf;
using Xunit;

public class DataModelTests
{
    /// <summary>
    /// IncludeFields makes System.Text.Json write public fields, which is where Fill puts every
    /// value; without it the comparisons below would see only properties.
    /// </summary>
    static readonly JsonSerializerOptions Fields = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Yields one case per type in the MyClasses namespace of the assembly holding MyClasses.User,
    /// so a type added there is tested without editing this file.
    /// </summary>
    public static IEnumerable<object[]> Types()
    {
        return typeof(MyClasses.User).Assembly.GetTypes().Where(t => t.Namespace == "MyClasses").Select(t => new object[] { t });
    }

    [Theory]
    [MemberData(nameof(Types))]
    public void EveryTypeIsReadBackEqual(Type type)
    {
        var client = new Joy1Client();
        int seed = 1;
        object original = Fill(type, ref seed, 5);
        // Serialize and DeSerialize are generic, so each is found by name and closed over the
        // case's type; the bytes from one go straight into the other.
        object bytes = typeof(Joy1Client).GetMethod("Serialize").MakeGenericMethod(type).Invoke(client, new[] { original });
        object back = typeof(Joy1Client).GetMethod("DeSerialize").MakeGenericMethod(type).Invoke(client, new[] { bytes });
        // Shows the filled object differs from a fresh one, so the round-trip check below cannot
        // pass on an object Fill left at its defaults.
        Assert.NotEqual(JsonSerializer.Serialize(Activator.CreateInstance(type), type, Fields), JsonSerializer.Serialize(original, type, Fields));
        Assert.Equal(JsonSerializer.Serialize(original, type, Fields), JsonSerializer.Serialize(back, type, Fields));
    }

    // Every ProtoMember gets a distinct value, lists two items, nested types filled in turn.
    static object Fill(Type type, ref int seed, int depth)
    {
        // The seed rises on every call, containers included, so no two leaves share a value: for
        // an int field then a string field, the object takes 2, the int 3 and the string "s4放炮罚".
        seed++;
        if (type == typeof(int)) return seed;
        // Shifting by 33 bits puts the value past int range, so seed 3 gives 25769803776.
        if (type == typeof(long)) return (long)seed << 33;
        if (type == typeof(float)) return seed + 0.5f;
        if (type == typeof(byte)) return (byte)seed;
        if (type == typeof(bool)) return true;
        if (type == typeof(string)) return "s" + seed + "放炮罚";
        if (type.IsArray) { var a = Array.CreateInstance(type.GetElementType(), 2); for (int i = 0; i < 2; i++) a.SetValue(Fill(type.GetElementType(), ref seed, depth), i); return a; }
        var made = Activator.CreateInstance(type);
        // Dictionaries and lists are built before the depth check, so they are filled at any
        // depth; each key draws a fresh seed, so both entries stay distinct.
        if (made is IDictionary d) { var args = type.GetGenericArguments(); for (int i = 0; i < 2; i++) d[Fill(args[0], ref seed, depth)] = Fill(args[1], ref seed, depth); return d; }
        if (made is IList l) { for (int i = 0; i < 2; i++) l.Add(Fill(type.GetGenericArguments()[0], ref seed, depth)); return l; }
        // Starting from 5, five nested levels of other types are filled before null is returned,
        // which also ends types that contain themselves.
        if (depth == 0) return null;
        foreach (var f in type.GetFields().Where(f => f.IsDefined(typeof(ProtoMemberAttribute))))
            f.SetValue(made, Fill(f.FieldType, ref seed, depth - 1));
        return made;
    }
}
