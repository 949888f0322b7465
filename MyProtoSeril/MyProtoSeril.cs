/*
 * Serializes and deserializes seventeen MyClasses message types, plus the KeyValuePair<byte, int>
 * entries of one dictionary, through a protobuf-net TypeModel. The runtime gets a type's position
 * in knownTypes from GetKeyImpl, then calls Serialize or Deserialize with that key, and each
 * switch hands off to a static Write or Read overload for the concrete type. Writers emit fields
 * in ascending field-number order and leave out zero, false and null scalars. Nested messages are
 * written recursively inside length-prefixed sub-items. Readers loop over field headers, create
 * their target lazily, merge into any existing instance and its collections, and skip field
 * numbers they do not know.
 */
#pragma warning disable CS1591

/// <summary>
/// Holds no instance fields. The per-type Write and Read overloads are private and static, and are
/// chosen by parameter type. They are reached through the three overrides at the end, which turn a
/// knownTypes index into a call to the matching overload.
/// </summary>
public sealed class MyProtoSeril : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// A type's index in this array is its model key. GetKeyImpl returns it, and the case numbers
    /// in Serialize and Deserialize must follow the same order. For example, FPFDesk sits at index
    /// 3, so case 3 writes it and case 3 reads it. Inserting a type ahead of it would shift every
    /// later key and misroute both switches unless the cases were renumbered too. The last entry,
    /// index 17, is the entry type of Video.eventparas.
    /// </summary>
    private readonly static global::System.Type[] knownTypes = new global::System.Type[] { typeof(global::MyClasses.Battle), typeof(global::MyClasses.BreakDeskBoard), typeof(global::MyClasses.FPFChiWords), typeof(global::MyClasses.FPFDesk), typeof(global::MyClasses.FPFHuData), typeof(global::MyClasses.FPFHuPengChiBoard), typeof(global::MyClasses.FPFHuType), typeof(global::MyClasses.FPFPlayer), typeof(global::MyClasses.FPFResult), typeof(global::MyClasses.FPFResultPlayer), typeof(global::MyClasses.FPFVideos), typeof(global::MyClasses.FPFWord), typeof(global::MyClasses.Good), typeof(global::MyClasses.Records), typeof(global::MyClasses.Shop), typeof(global::MyClasses.User), typeof(global::MyClasses.Video), typeof(global::System.Collections.Generic.KeyValuePair<byte, int>) };
    /// <summary>
    /// Emits a Battle as a run of field-1 entries, one nested Records message per list element, in
    /// list order. Nothing else of Battle is written, so a Battle whose list is null or empty
    /// encodes to a zero-length body.
    /// </summary>
    private static void Write(global::MyClasses.Battle obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Rejects subclasses: the writer encodes only the members of this exact type, so a derived
        // instance would lose whatever it adds. ThrowUnexpectedSubtype stops serialization
        // instead. The same guard opens every class Write in this model.
        if (obj.GetType() != typeof(global::MyClasses.Battle)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.Battle), obj.GetType());
        global::System.Collections.Generic.List<global::MyClasses.Records> recordsList = obj.battle;

        // A null list and an empty list both write nothing, so a reader cannot tell the two apart.
        if (recordsList != null)
        {
            foreach (global::MyClasses.Records recordsFld in recordsList)
            {
                // Each element gets its own header with the length-delimited wire type, so the
                // list is stored unpacked. A reader sees repeated field-1 entries and rebuilds the
                // list from them in the same order.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-prefixed region for the nested message, and
                // EndSubItem closes it with the token StartSubItem returned. The recursive Write
                // must sit between the two calls, and the pair must stay balanced for every
                // element.
                global::ProtoBuf.SubItemToken recordsToken = global::ProtoBuf.ProtoWriter.StartSubItem(recordsFld, dest);
                Write(recordsFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(recordsToken, dest);
            }
        }
    }
    /// <summary>
    /// Reads a Battle from the current message. It returns the instance passed in, with the new
    /// data merged into it, or a fresh instance when obj is null. Records found under field 1 are
    /// appended to any list the object already holds rather than replacing it.
    /// </summary>
    private static global::MyClasses.Battle Read(global::MyClasses.Battle obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields 0 once the current message or sub-item has no more fields, which
        // ends the loop. Any positive value is a field number, and it selects the case.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            global::System.Collections.Generic.List<global::MyClasses.Records> recordsList;
            // Field 1 is the only number Battle knows; every other number falls through to
            // default.
            switch (num)
            {
                case 1:
                    // The object is created only when a first field arrives, and it is then passed
                    // to NoteObject so the reader records the new instance. The same check recurs
                    // in every case, so whichever field comes first does the creation.
                    if (obj == null) { obj = new global::MyClasses.Battle(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    recordsList = obj.battle;
                    // Consumes every consecutive field-1 entry in one pass. After each nested
                    // Records is read inside its own sub-item, TryReadFieldHeader moves on only if
                    // the next header repeats the same field number; otherwise it leaves that
                    // header for the outer loop. Passing null as the seed makes every element a
                    // new Records. If field 1 turns up again after some other field, this case
                    // runs again and keeps appending to the same list.
                    if (recordsList == null) { recordsList = new global::System.Collections.Generic.List<global::MyClasses.Records>(); } int recordsField = source.FieldNumber; do { global::ProtoBuf.SubItemToken recordsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.Records recordsItem = Read((global::MyClasses.Records)null, source); global::ProtoBuf.ProtoReader.EndSubItem(recordsToken, source); recordsList.Add(recordsItem); } while (source.TryReadFieldHeader(recordsField));
                    // Stores the list back only when it was created above; a list that already
                    // existed was filled in place and needs no store.
                    if (!ReferenceEquals(obj.battle, recordsList)) obj.battle = recordsList;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.Battle(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Unknown field numbers are skipped whole, so data carrying fields this model
                    // does not list still reads, and those values are dropped.
                    source.SkipField();
                    break;
            }
        }
        // When there are no fields at all, as with an empty sub-item, a new Battle is still
        // created, so this Read never returns null.
        if (obj == null) { obj = new global::MyClasses.Battle(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes BreakDeskBoard fields 1 to 6 in order. seat and time are written as varints when
    /// nonzero and reason when non-null. responses, selecteds and agrees are written one entry per
    /// element. An instance with zero numbers and null references therefore produces no bytes at
    /// all.
    /// </summary>
    private static void Write(global::MyClasses.BreakDeskBoard obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.BreakDeskBoard)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.BreakDeskBoard), obj.GetType());
        int int32Fld = obj.seat;

        // Zero is the protobuf default and is left out. A reader that finds no field 1 keeps
        // whatever seat value its target already has.
        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        string stringFld = obj.reason;

        // A null reason is omitted rather than written.
        if (stringFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld, dest);
        }
        global::System.Collections.Generic.List<string> stringList = obj.responses;

        // As with the other lists, null and empty both write nothing here.
        if (stringList != null)
        {
            // Strings are length-delimited, so each response carries its own field-3 header and
            // the list cannot be packed.
            foreach (string response in stringList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(response, dest);
            }
        }
        global::System.Collections.Generic.List<bool> bool_list = obj.selecteds;

        if (bool_list != null)
        {
            // Each bool is a separate field-4 varint, unpacked. Unlike the scalar fields, false
            // elements are written, so the list keeps its length and positions: for selecteds
            // [true, false], two field-4 entries appear.
            foreach (bool bool_fld in bool_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(bool_fld, dest);
            }
        }
        long int64Fld = obj.time;

        // time is written as a 64-bit varint only when nonzero.
        if (int64Fld != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(int64Fld, dest);
        }
        global::System.Collections.Generic.List<bool> bool_list0 = obj.agrees;

        if (bool_list0 != null)
        {
            // agrees uses field 6, with the same one-entry-per-element layout as selecteds.
            foreach (bool bool_fld in bool_list0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(bool_fld, dest);
            }
        }
    }
    /// <summary>
    /// Merges BreakDeskBoard fields into obj, or into an instance created lazily. Scalar fields are
    /// overwritten, while responses, selecteds and agrees are appended to any lists already
    /// present.
    /// </summary>
    private static global::MyClasses.BreakDeskBoard Read(global::MyClasses.BreakDeskBoard obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadInt32 decodes the varint written by WriteInt32. A later field 1 in the
                    // same message overwrites this value, so the last occurrence wins.
                    intValue = source.ReadInt32();
                    obj.seat = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string reasonValue = source.ReadString();

                    // A null result leaves the previous reason in place instead of clearing it.
                    if (reasonValue != null) obj.reason = reasonValue;
                    break;
                case 3:
                    global::System.Collections.Generic.List<string> stringList;
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    stringList = obj.responses;
                    // A string can only come as its own length-delimited entry, so this case has
                    // no packed branch. The loop gathers consecutive field-3 entries and appends
                    // them to responses.
                    if (stringList == null) { stringList = new global::System.Collections.Generic.List<string>(); } int responsesField = source.FieldNumber; do { stringList.Add(source.ReadString()); } while (source.TryReadFieldHeader(responsesField));
                    if (!ReferenceEquals(obj.responses, stringList)) obj.responses = stringList;
                    break;
                case 4:
                    global::System.Collections.Generic.List<bool> bool_list;
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    bool_list = obj.selecteds;
                    if (bool_list == null) { bool_list = new global::System.Collections.Generic.List<bool>(); }
                    // Accepts both encodings of the bool list. A varint wire type means unpacked
                    // entries, which are gathered with TryReadFieldHeader as for other lists. The
                    // length-delimited wire type means a packed block: it is opened as a sub-item,
                    // and its varints are read while HasSubValue reports more data. The writer
                    // above emits only the unpacked form, but both forms land in the same list.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int selectedsField = source.FieldNumber; do { bool_list.Add(source.ReadBoolean()); } while (source.TryReadFieldHeader(selectedsField)); }
                    else { global::ProtoBuf.SubItemToken selectedsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { bool_list.Add(source.ReadBoolean()); } global::ProtoBuf.ProtoReader.EndSubItem(selectedsToken, source); }
                    if (!ReferenceEquals(obj.selecteds, bool_list)) obj.selecteds = bool_list;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadInt64 pairs with the WriteInt64 used for time.
                    long timeValue = source.ReadInt64();
                    obj.time = timeValue;
                    break;
                case 6:
                    global::System.Collections.Generic.List<bool> bool_list0;
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    bool_list0 = obj.agrees;
                    if (bool_list0 == null) { bool_list0 = new global::System.Collections.Generic.List<bool>(); }
                    // agrees takes the same packed-or-unpacked path as selecteds, under field 6.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int agreesField = source.FieldNumber; do { bool_list0.Add(source.ReadBoolean()); } while (source.TryReadFieldHeader(agreesField)); }
                    else { global::ProtoBuf.SubItemToken agreesToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { bool_list0.Add(source.ReadBoolean()); } global::ProtoBuf.ProtoReader.EndSubItem(agreesToken, source); }
                    if (!ReferenceEquals(obj.agrees, bool_list0)) obj.agrees = bool_list0;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        // An absent or empty message still yields a new BreakDeskBoard, never null.
        if (obj == null) { obj = new global::MyClasses.BreakDeskBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes each FPFWord of words as a nested message under field 1, in list order. A null list
    /// writes nothing.
    /// </summary>
    private static void Write(global::MyClasses.FPFChiWords obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFChiWords)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFChiWords), obj.GetType());
        global::System.Collections.Generic.List<global::MyClasses.FPFWord> fPFWordList = obj.words;

        if (fPFWordList != null)
        {
            foreach (global::MyClasses.FPFWord fPFWordFld in fPFWordList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken fPFWordToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFWordFld, dest);
                Write(fPFWordFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(fPFWordToken, dest);
            }
        }
    }
    /// <summary>
    /// Appends decoded FPFWord items to obj.words, creating obj and the list only when they are
    /// needed.
    /// </summary>
    private static global::MyClasses.FPFChiWords Read(global::MyClasses.FPFChiWords obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            global::System.Collections.Generic.List<global::MyClasses.FPFWord> fPFWordList;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFChiWords(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    fPFWordList = obj.words;
                    // Each element is read inside its own sub-item with a null seed, so every
                    // FPFWord is a new object. Consecutive field-1 headers are consumed in this
                    // one pass.
                    if (fPFWordList == null) { fPFWordList = new global::System.Collections.Generic.List<global::MyClasses.FPFWord>(); } int wordsField = source.FieldNumber; do { global::ProtoBuf.SubItemToken wordToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFWord wordItem = Read((global::MyClasses.FPFWord)null, source); global::ProtoBuf.ProtoReader.EndSubItem(wordToken, source); fPFWordList.Add(wordItem); } while (source.TryReadFieldHeader(wordsField));
                    if (!ReferenceEquals(obj.words, fPFWordList)) obj.words = fPFWordList;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFChiWords(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFChiWords(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes FPFDesk fields 1 to 15 in ascending order. Twelve int fields are written as varints
    /// when nonzero. players goes out as repeated nested FPFPlayer messages under field 8, board as
    /// one nested BreakDeskBoard under field 13, and sameIp under field 15 when non-null.
    /// </summary>
    private static void Write(global::MyClasses.FPFDesk obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFDesk)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFDesk), obj.GetType());
        int int32Fld = obj.id;

        // Every int field here follows the same rule: 0 is skipped, so a reader that gets nothing
        // for the field keeps its current value.
        if (int32Fld != 0)
        {
            // The varint wire type with WriteInt32 keeps small nonnegative values to one or two
            // bytes. A negative int still encodes, but takes ten bytes under the protobuf varint
            // rules.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        int int32Fld0 = obj.round;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        int int32Fld1 = obj.currentround;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.leftCards;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
        int int32Fld3 = obj.outSeat;

        if (int32Fld3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld3, dest);
        }
        int int32Fld4 = obj.yourSeat;

        if (int32Fld4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld4, dest);
        }
        int int32Fld5 = obj.owner;

        if (int32Fld5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld5, dest);
        }
        global::System.Collections.Generic.List<global::MyClasses.FPFPlayer> fPFPlayerList = obj.players;

        if (fPFPlayerList != null)
        {
            // Players are written in list order, and the reader appends them in arrival order, so
            // the order survives a round trip.
            foreach (global::MyClasses.FPFPlayer fPFPlayerFld in fPFPlayerList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken fPFPlayerToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFPlayerFld, dest);
                Write(fPFPlayerFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(fPFPlayerToken, dest);
            }
        }
        int int32Fld6 = obj.lastSeat;

        if (int32Fld6 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld6, dest);
        }
        int int32Fld7 = obj.lastCard;

        if (int32Fld7 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld7, dest);
        }
        int int32Fld8 = obj.gaoround;

        if (int32Fld8 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld8, dest);
        }
        int int32Fld9 = obj.actionTurn;

        if (int32Fld9 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld9, dest);
        }
        global::MyClasses.BreakDeskBoard breakDeskBoardFld = obj.board;

        // board is a single nested message. A null board leaves field 13 out. A non-null board
        // whose fields are all defaults still writes the field-13 header, followed by an empty
        // body.
        if (breakDeskBoardFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken breakDeskBoardToken = global::ProtoBuf.ProtoWriter.StartSubItem(breakDeskBoardFld, dest);
            Write(breakDeskBoardFld, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(breakDeskBoardToken, dest);
        }
        int int32Fld10 = obj.top;

        if (int32Fld10 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld10, dest);
        }
        string stringFld = obj.sameIp;

        // sameIp is written only when non-null.
        if (stringFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld, dest);
        }
    }
    /// <summary>
    /// Merges FPFDesk data into obj or a new instance. Scalar fields take the last value seen,
    /// players are appended, and board is merged into the existing BreakDeskBoard rather than
    /// replaced.
    /// </summary>
    private static global::MyClasses.FPFDesk Read(global::MyClasses.FPFDesk obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.id = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.round = intValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.currentround = intValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.leftCards = intValue;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.outSeat = intValue;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.yourSeat = intValue;
                    break;
                case 7:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.owner = intValue;
                    break;
                case 8:
                    global::System.Collections.Generic.List<global::MyClasses.FPFPlayer> fPFPlayerList;
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    fPFPlayerList = obj.players;
                    // Collects consecutive field-8 entries. Each one is a fresh FPFPlayer read
                    // inside its own sub-item and appended after any players already present.
                    // Reading the same data twice into one desk therefore doubles the list.
                    if (fPFPlayerList == null) { fPFPlayerList = new global::System.Collections.Generic.List<global::MyClasses.FPFPlayer>(); } int playersField = source.FieldNumber; do { global::ProtoBuf.SubItemToken playerToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFPlayer playerItem = Read((global::MyClasses.FPFPlayer)null, source); global::ProtoBuf.ProtoReader.EndSubItem(playerToken, source); fPFPlayerList.Add(playerItem); } while (source.TryReadFieldHeader(playersField));
                    if (!ReferenceEquals(obj.players, fPFPlayerList)) obj.players = fPFPlayerList;
                    break;
                case 9:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.lastSeat = intValue;
                    break;
                case 10:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.lastCard = intValue;
                    break;
                case 11:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.gaoround = intValue;
                    break;
                case 12:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.actionTurn = intValue;
                    break;
                case 13:
                    // Creation comes first here because obj.board is read on the next line.
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.BreakDeskBoard existingBoard;
                    // Passing the existing board lets Read(BreakDeskBoard) merge into it: its
                    // scalars are overwritten and its lists grow. When obj.board is null, the
                    // nested Read builds a new board.
                    existingBoard = obj.board; global::ProtoBuf.SubItemToken boardToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.BreakDeskBoard breakDeskBoardFld = Read(existingBoard, source); global::ProtoBuf.ProtoReader.EndSubItem(boardToken, source);

                    // The nested Read always returns an instance, so this store always runs; the
                    // null check only guards the assignment.
                    if (breakDeskBoardFld != null) obj.board = breakDeskBoardFld;
                    break;
                case 14:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.top = intValue;
                    break;
                case 15:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string sameIpValue = source.ReadString();

                    // Same rule as the other strings: a null result keeps the previous sameIp.
                    if (sameIpValue != null) obj.sameIp = sameIpValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        // No fields still means a new FPFDesk is returned, not null.
        if (obj == null) { obj = new global::MyClasses.FPFDesk(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes FPFHuData: four int fields as nonzero varints under fields 1 to 4, then a nested
    /// FPFHuType under field 5 when huType is set.
    /// </summary>
    private static void Write(global::MyClasses.FPFHuData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFHuData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFHuData), obj.GetType());
        int int32Fld = obj.score;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        int int32Fld0 = obj.zimo;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        int int32Fld1 = obj.jiepao;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.fangpao;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
        global::MyClasses.FPFHuType fPFHuTypeFld = obj.huType;

        // A null huType omits field 5, and readers then leave their existing huType untouched.
        if (fPFHuTypeFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken fPFHuTypeToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFHuTypeFld, dest);
            Write(fPFHuTypeFld, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(fPFHuTypeToken, dest);
        }
    }
    /// <summary>
    /// Merges FPFHuData into obj or a new instance. huType is merged into the existing FPFHuType
    /// when there is one.
    /// </summary>
    private static global::MyClasses.FPFHuData Read(global::MyClasses.FPFHuData obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.score = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.zimo = intValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.jiepao = intValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.fangpao = intValue;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.FPFHuType existingHuType;
                    // The nested read starts from the current huType, so its fields absent from
                    // the data keep their values. A new FPFHuType is built only when none exists.
                    existingHuType = obj.huType; global::ProtoBuf.SubItemToken huTypeToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFHuType fPFHuTypeFld = Read(existingHuType, source); global::ProtoBuf.ProtoReader.EndSubItem(huTypeToken, source);

                    if (fPFHuTypeFld != null) obj.huType = fPFHuTypeFld;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFHuData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes FPFHuPengChiBoard: three flags under fields 1 to 3 and card under field 4. The flags
    /// are written only when true, so a false flag is conveyed by its absence.
    /// </summary>
    private static void Write(global::MyClasses.FPFHuPengChiBoard obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFHuPengChiBoard)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFHuPengChiBoard), obj.GetType());
        bool booleanFld = obj.hu;

        // false is the default and is not written. A reader merging into an object whose hu is
        // already true keeps true, because no field arrives to reset it.
        if (booleanFld)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(booleanFld, dest);
        }
        bool booleanFld0 = obj.peng;

        if (booleanFld0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(booleanFld0, dest);
        }
        bool booleanFld1 = obj.chi;

        if (booleanFld1)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(booleanFld1, dest);
        }
        int int32Fld = obj.card;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
    }
    /// <summary>
    /// Reads the three flags and card into obj or a new instance; for each field the last
    /// occurrence wins.
    /// </summary>
    private static global::MyClasses.FPFHuPengChiBoard Read(global::MyClasses.FPFHuPengChiBoard obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool boolValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFHuPengChiBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadBoolean decodes the varint written by WriteBoolean.
                    boolValue = source.ReadBoolean();
                    obj.hu = boolValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFHuPengChiBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    boolValue = source.ReadBoolean();
                    obj.peng = boolValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.FPFHuPengChiBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    boolValue = source.ReadBoolean();
                    obj.chi = boolValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFHuPengChiBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int cardValue = source.ReadInt32();
                    obj.card = cardValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFHuPengChiBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFHuPengChiBoard(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes the ten int fields of FPFHuType under numbers 1 to 10 in order, each only when
    /// nonzero. An instance with all ten at zero encodes to an empty body.
    /// </summary>
    private static void Write(global::MyClasses.FPFHuType obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFHuType)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFHuType), obj.GetType());
        int int32Fld = obj.tianhu;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        int int32Fld0 = obj.dihu;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        int int32Fld1 = obj.yidianzhu;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.honghu;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
        int int32Fld3 = obj.shisanhong;

        if (int32Fld3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld3, dest);
        }
        int int32Fld4 = obj.wuhu;

        if (int32Fld4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld4, dest);
        }
        int int32Fld5 = obj.yikuaibian;

        if (int32Fld5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld5, dest);
        }
        int int32Fld6 = obj.haidihu;

        if (int32Fld6 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld6, dest);
        }
        int int32Fld7 = obj.sanshihu;

        if (int32Fld7 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld7, dest);
        }
        int int32Fld8 = obj.kahu;

        if (int32Fld8 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld8, dest);
        }
    }
    /// <summary>
    /// Reads any subset of the ten fields in any order, since the switch keys on each header's
    /// number. Fields that are absent keep their previous values, and numbers above 10 are skipped.
    /// </summary>
    private static global::MyClasses.FPFHuType Read(global::MyClasses.FPFHuType obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.tianhu = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.dihu = intValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.yidianzhu = intValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.honghu = intValue;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.shisanhong = intValue;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.wuhu = intValue;
                    break;
                case 7:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.yikuaibian = intValue;
                    break;
                case 8:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.haidihu = intValue;
                    break;
                case 9:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.sanshihu = intValue;
                    break;
                case 10:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.kahu = intValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFHuType(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes FPFPlayer fields 1 to 16: id and fakeid as 64-bit varints; nickname, headimgurl and
    /// ip as strings; several int fields and the ready flag; the int lists badCards and handCards;
    /// downWords as nested FPFWord messages; and board as a nested FPFHuPengChiBoard.
    /// </summary>
    private static void Write(global::MyClasses.FPFPlayer obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFPlayer)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFPlayer), obj.GetType());
        long int64Fld = obj.id;

        // A zero id is treated like any other default and is omitted.
        if (int64Fld != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(int64Fld, dest);
        }
        long int64Fld0 = obj.fakeid;

        if (int64Fld0 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(int64Fld0, dest);
        }
        int int32Fld = obj.seat;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        string stringFld = obj.nickname;

        if (stringFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld, dest);
        }
        string stringFld0 = obj.headimgurl;

        if (stringFld0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld0, dest);
        }
        int int32Fld0 = obj.sex;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        bool booleanFld = obj.ready;

        // ready is written only when true.
        if (booleanFld)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(booleanFld, dest);
        }
        int int32Fld1 = obj.state;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.score;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
        int int32Fld3 = obj.currentXi;

        if (int32Fld3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld3, dest);
        }
        global::System.Collections.Generic.List<int> int32List = obj.badCards;

        if (int32List != null)
        {
            // badCards is written unpacked, one field-11 varint per element, and zero elements are
            // kept. On reading, this form or a packed block is accepted.
            foreach (int int32Fld4 in int32List)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld4, dest);
            }
        }
        global::System.Collections.Generic.List<global::MyClasses.FPFWord> fPFWordList = obj.downWords;

        if (fPFWordList != null)
        {
            foreach (global::MyClasses.FPFWord fPFWordFld in fPFWordList)
            {
                // downWords go under field 12, each element wrapped in its own length-prefixed
                // sub-item.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken fPFWordToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFWordFld, dest);
                Write(fPFWordFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(fPFWordToken, dest);
            }
        }
        global::System.Collections.Generic.List<int> int32List0 = obj.handCards;

        if (int32List0 != null)
        {
            foreach (int int32Fld4 in int32List0)
            {
                // handCards mirrors badCards, under field 13.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld4, dest);
            }
        }
        string stringFld1 = obj.ip;

        if (stringFld1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld1, dest);
        }
        int int32Fld5 = obj.gaoXi;

        if (int32Fld5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld5, dest);
        }
        global::MyClasses.FPFHuPengChiBoard fPFHuPengChiBoardFld = obj.board;

        if (fPFHuPengChiBoardFld != null)
        {
            // board goes last, under field 16. From 16 upward a field header needs two bytes: the
            // tag is (16 << 3) | 2 = 130, which exceeds the 127 that fits in one varint byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken fPFHuPengChiBoardToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFHuPengChiBoardFld, dest);
            Write(fPFHuPengChiBoardFld, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(fPFHuPengChiBoardToken, dest);
        }
    }
    /// <summary>
    /// Merges FPFPlayer data into obj or a new instance. Scalars take the last value read, the
    /// three lists are appended to, and board is merged into the existing FPFHuPengChiBoard.
    /// </summary>
    private static global::MyClasses.FPFPlayer Read(global::MyClasses.FPFPlayer obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // longValue, intValue and boolValue are scratch locals reused across cases, each
            // assigned just before use.
            long longValue;
            int intValue;
            bool boolValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    longValue = source.ReadInt64();
                    obj.id = longValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    longValue = source.ReadInt64();
                    obj.fakeid = longValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.seat = intValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string nicknameValue = source.ReadString();

                    if (nicknameValue != null) obj.nickname = nicknameValue;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string headimgurlValue = source.ReadString();

                    if (headimgurlValue != null) obj.headimgurl = headimgurlValue;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.sex = intValue;
                    break;
                case 7:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    boolValue = source.ReadBoolean();
                    obj.ready = boolValue;
                    break;
                case 8:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.state = intValue;
                    break;
                case 9:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.score = intValue;
                    break;
                case 10:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.currentXi = intValue;
                    break;
                case 11:
                    global::System.Collections.Generic.List<int> int32List;
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32List = obj.badCards;
                    if (int32List == null) { int32List = new global::System.Collections.Generic.List<int>(); }
                    // Packed or unpacked: a length-delimited wire type signals a packed block,
                    // read until HasSubValue reports no more varints; any other wire type means
                    // one value per field-11 header. Both paths append, so an existing badCards
                    // [4] with incoming values 5 and 6 becomes [4, 5, 6].
                    if (source.WireType != global::ProtoBuf.WireType.String) { int badCardsField = source.FieldNumber; do { int32List.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(badCardsField)); }
                    else { global::ProtoBuf.SubItemToken badCardsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { int32List.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(badCardsToken, source); }
                    if (!ReferenceEquals(obj.badCards, int32List)) obj.badCards = int32List;
                    break;
                case 12:
                    global::System.Collections.Generic.List<global::MyClasses.FPFWord> fPFWordList;
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    fPFWordList = obj.downWords;
                    // downWords elements are always read as new objects, never merged into
                    // existing entries, and are appended after them.
                    if (fPFWordList == null) { fPFWordList = new global::System.Collections.Generic.List<global::MyClasses.FPFWord>(); } int downWordsField = source.FieldNumber; do { global::ProtoBuf.SubItemToken downWordToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFWord downWordItem = Read((global::MyClasses.FPFWord)null, source); global::ProtoBuf.ProtoReader.EndSubItem(downWordToken, source); fPFWordList.Add(downWordItem); } while (source.TryReadFieldHeader(downWordsField));
                    if (!ReferenceEquals(obj.downWords, fPFWordList)) obj.downWords = fPFWordList;
                    break;
                case 13:
                    global::System.Collections.Generic.List<int> int32List0;
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32List0 = obj.handCards;
                    if (int32List0 == null) { int32List0 = new global::System.Collections.Generic.List<int>(); }
                    // handCards uses the same two-path decoding as badCards, under field 13.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int handCardsField = source.FieldNumber; do { int32List0.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(handCardsField)); }
                    else { global::ProtoBuf.SubItemToken handCardsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { int32List0.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(handCardsToken, source); }
                    if (!ReferenceEquals(obj.handCards, int32List0)) obj.handCards = int32List0;
                    break;
                case 14:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string ipValue = source.ReadString();

                    if (ipValue != null) obj.ip = ipValue;
                    break;
                case 15:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.gaoXi = intValue;
                    break;
                case 16:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.FPFHuPengChiBoard existingBoard;
                    // Merges into the current board when one exists, so its fields absent from the
                    // data keep their current values.
                    existingBoard = obj.board; global::ProtoBuf.SubItemToken boardToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFHuPengChiBoard fPFHuPengChiBoardFld = Read(existingBoard, source); global::ProtoBuf.ProtoReader.EndSubItem(boardToken, source);

                    if (fPFHuPengChiBoardFld != null) obj.board = fPFHuPengChiBoardFld;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes FPFResult: id and owner as nonzero varints, leftCards as one varint per element under
    /// field 3, players as nested FPFResultPlayer messages under field 4, then start and end as
    /// nonzero varints.
    /// </summary>
    private static void Write(global::MyClasses.FPFResult obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFResult), obj.GetType());
        int int32Fld = obj.id;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        int int32Fld0 = obj.owner;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        global::System.Collections.Generic.List<int> int32List = obj.leftCards;

        if (int32List != null)
        {
            // Elements equal to 0 are written, unlike the scalar fields, so the list's length and
            // order survive.
            foreach (int leftCard in int32List)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(leftCard, dest);
            }
        }
        global::System.Collections.Generic.List<global::MyClasses.FPFResultPlayer> fPFResultPlayerList = obj.players;

        if (fPFResultPlayerList != null)
        {
            foreach (global::MyClasses.FPFResultPlayer fPFResultPlayerFld in fPFResultPlayerList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken fPFResultPlayerToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFResultPlayerFld, dest);
                Write(fPFResultPlayerFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(fPFResultPlayerToken, dest);
            }
        }
        int int32Fld1 = obj.start;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.end;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
    }
    /// <summary>
    /// Merges FPFResult data into obj or a new instance, appending to leftCards and players.
    /// </summary>
    private static global::MyClasses.FPFResult Read(global::MyClasses.FPFResult obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.id = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.owner = intValue;
                    break;
                case 3:
                    global::System.Collections.Generic.List<int> int32List;
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32List = obj.leftCards;
                    if (int32List == null) { int32List = new global::System.Collections.Generic.List<int>(); }
                    // leftCards accepts either the packed block or one varint per header; both
                    // append in arrival order.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int leftCardsField = source.FieldNumber; do { int32List.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(leftCardsField)); }
                    else { global::ProtoBuf.SubItemToken leftCardsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { int32List.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(leftCardsToken, source); }
                    if (!ReferenceEquals(obj.leftCards, int32List)) obj.leftCards = int32List;
                    break;
                case 4:
                    // This case creates obj before declaring its list local, the reverse of the
                    // other list cases. The effect is the same, because the local is assigned only
                    // after creation.
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::System.Collections.Generic.List<global::MyClasses.FPFResultPlayer> fPFResultPlayerList;
                    fPFResultPlayerList = obj.players;
                    // Each FPFResultPlayer is read as a new object in its own sub-item and
                    // appended. Consecutive field-4 headers are all consumed here.
                    if (fPFResultPlayerList == null) { fPFResultPlayerList = new global::System.Collections.Generic.List<global::MyClasses.FPFResultPlayer>(); } int playersField = source.FieldNumber; do { global::ProtoBuf.SubItemToken playerToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFResultPlayer playerItem = Read((global::MyClasses.FPFResultPlayer)null, source); global::ProtoBuf.ProtoReader.EndSubItem(playerToken, source); fPFResultPlayerList.Add(playerItem); } while (source.TryReadFieldHeader(playersField));
                    if (!ReferenceEquals(obj.players, fPFResultPlayerList)) obj.players = fPFResultPlayerList;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.start = intValue;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.end = intValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        // An empty body still produces a new FPFResult.
        return obj;
    }
    /// <summary>
    /// Writes FPFResultPlayer: seat, words as nested FPFWord messages, cards from an int array,
    /// three optional FPFHuData messages under fields 4, 5 and 6, and jifen.
    /// </summary>
    private static void Write(global::MyClasses.FPFResultPlayer obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFResultPlayer)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFResultPlayer), obj.GetType());
        int int32Fld = obj.seat;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        global::System.Collections.Generic.List<global::MyClasses.FPFWord> fPFWordList = obj.words;

        if (fPFWordList != null)
        {
            foreach (global::MyClasses.FPFWord fPFWordFld in fPFWordList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken fPFWordToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFWordFld, dest);
                Write(fPFWordFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(fPFWordToken, dest);
            }
        }
        // cards is an array rather than a list but is encoded the same way, as one unpacked
        // field-3 varint per element.
        int[] int32_array = obj.cards;

        if (int32_array != null)
        {
            foreach (int int32_vfld in int32_array)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(int32_vfld, dest);
            }
        }
        // huData, gaoData and zongData share one type, but each has its own field number, and that
        // number alone tells the reader which member to fill.
        global::MyClasses.FPFHuData fPFHuDataFld = obj.huData;

        if (fPFHuDataFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken fPFHuDataToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFHuDataFld, dest);
            Write(fPFHuDataFld, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(fPFHuDataToken, dest);
        }
        global::MyClasses.FPFHuData fPFHuDataFld0 = obj.gaoData;

        if (fPFHuDataFld0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken fPFHuDataToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(fPFHuDataFld0, dest);
            Write(fPFHuDataFld0, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(fPFHuDataToken0, dest);
        }
        global::MyClasses.FPFHuData fPFHuDataFld1 = obj.zongData;

        if (fPFHuDataFld1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken fPFHuDataToken1 = global::ProtoBuf.ProtoWriter.StartSubItem(fPFHuDataFld1, dest);
            Write(fPFHuDataFld1, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(fPFHuDataToken1, dest);
        }
        int int32Fld0 = obj.jifen;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
    }
    /// <summary>
    /// Merges FPFResultPlayer data into obj or a new instance. Because cards is an array, the
    /// values read are joined with the existing ones into a new array instead of being added in
    /// place.
    /// </summary>
    private static global::MyClasses.FPFResultPlayer Read(global::MyClasses.FPFResultPlayer obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.seat = intValue;
                    break;
                case 2:
                    global::System.Collections.Generic.List<global::MyClasses.FPFWord> fPFWordList;
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    fPFWordList = obj.words;
                    if (fPFWordList == null) { fPFWordList = new global::System.Collections.Generic.List<global::MyClasses.FPFWord>(); } int wordsField = source.FieldNumber; do { global::ProtoBuf.SubItemToken wordToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFWord wordItem = Read((global::MyClasses.FPFWord)null, source); global::ProtoBuf.ProtoReader.EndSubItem(wordToken, source); fPFWordList.Add(wordItem); } while (source.TryReadFieldHeader(wordsField));
                    if (!ReferenceEquals(obj.words, fPFWordList)) obj.words = fPFWordList;
                    break;
                case 3:
                    int[] int32_array;
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32_array = obj.cards;
                    // Values are first gathered into a temporary list because an array cannot
                    // grow. Both the packed and the per-header encodings feed this list.
                    System.Collections.Generic.List<int> cardsList = new System.Collections.Generic.List<int>();
                    if (source.WireType != global::ProtoBuf.WireType.String) { int cardsField = source.FieldNumber; do { cardsList.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(cardsField)); }
                    else { global::ProtoBuf.SubItemToken cardsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { cardsList.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(cardsToken, source); }
                    // Builds the merged array with the existing elements first and the new ones
                    // after. With cards [3, 5] and incoming 7 and 9: existingCount is 2,
                    // mergedCards has length 4, and the copies give [3, 5, 7, 9]. A null cards
                    // counts as length 0, so the result holds only the new values.
                    int existingCount = int32_array == null ? 0 : int32_array.Length;
                    int[] mergedCards = new int[existingCount + cardsList.Count];
                    // The copy is skipped when there is nothing to copy, which also keeps a null
                    // array from being dereferenced.
                    if (existingCount != 0) int32_array.CopyTo(mergedCards, 0);
                    cardsList.CopyTo(mergedCards, existingCount);
                    int32_array = mergedCards;
                    // mergedCards is always a new array, so this store always happens. Any other
                    // reference to the previous array keeps the old contents.
                    if (!ReferenceEquals(obj.cards, int32_array)) obj.cards = int32_array;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.FPFHuData existingHuData;
                    // Each of fields 4, 5 and 6 merges into its own existing FPFHuData, so a later
                    // occurrence of the same field overwrites only the members it carries.
                    existingHuData = obj.huData; global::ProtoBuf.SubItemToken huDataToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFHuData fPFHuDataFld = Read(existingHuData, source); global::ProtoBuf.ProtoReader.EndSubItem(huDataToken, source);

                    if (fPFHuDataFld != null) obj.huData = fPFHuDataFld;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.FPFHuData existingGaoData;
                    existingGaoData = obj.gaoData; global::ProtoBuf.SubItemToken gaoDataToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFHuData fPFHuDataFld0 = Read(existingGaoData, source); global::ProtoBuf.ProtoReader.EndSubItem(gaoDataToken, source);

                    if (fPFHuDataFld0 != null) obj.gaoData = fPFHuDataFld0;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.FPFHuData existingZongData;
                    existingZongData = obj.zongData; global::ProtoBuf.SubItemToken zongDataToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFHuData fPFHuDataFld1 = Read(existingZongData, source); global::ProtoBuf.ProtoReader.EndSubItem(zongDataToken, source);

                    if (fPFHuDataFld1 != null) obj.zongData = fPFHuDataFld1;
                    break;
                case 7:
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.jifen = intValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFResultPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes FPFVideos: every Video of videos as a nested message under field 1, then desk as a
    /// nested FPFDesk under field 2 when present.
    /// </summary>
    private static void Write(global::MyClasses.FPFVideos obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFVideos)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFVideos), obj.GetType());
        global::System.Collections.Generic.List<global::MyClasses.Video> videoList = obj.videos;

        if (videoList != null)
        {
            foreach (global::MyClasses.Video videoFld in videoList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken videoToken = global::ProtoBuf.ProtoWriter.StartSubItem(videoFld, dest);
                Write(videoFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(videoToken, dest);
            }
        }
        global::MyClasses.FPFDesk fPFDeskFld = obj.desk;

        if (fPFDeskFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken fPFDeskToken = global::ProtoBuf.ProtoWriter.StartSubItem(fPFDeskFld, dest);
            Write(fPFDeskFld, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(fPFDeskToken, dest);
        }
    }
    /// <summary>
    /// Reads FPFVideos, appending Video entries and merging desk into any existing FPFDesk.
    /// </summary>
    private static global::MyClasses.FPFVideos Read(global::MyClasses.FPFVideos obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            global::System.Collections.Generic.List<global::MyClasses.Video> videoList;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.FPFVideos(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    videoList = obj.videos;
                    // Every Video is built from a null seed, so elements never merge into each
                    // other, and consecutive field-1 entries are read in this one pass.
                    if (videoList == null) { videoList = new global::System.Collections.Generic.List<global::MyClasses.Video>(); } int videosField = source.FieldNumber; do { global::ProtoBuf.SubItemToken videoToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.Video videoItem = Read((global::MyClasses.Video)null, source); global::ProtoBuf.ProtoReader.EndSubItem(videoToken, source); videoList.Add(videoItem); } while (source.TryReadFieldHeader(videosField));
                    if (!ReferenceEquals(obj.videos, videoList)) obj.videos = videoList;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFVideos(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    global::MyClasses.FPFDesk existingDesk;
                    // The whole nested desk, including its players and board, is merged through
                    // Read(FPFDesk) into the existing desk.
                    existingDesk = obj.desk; global::ProtoBuf.SubItemToken deskToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.FPFDesk fPFDeskFld = Read(existingDesk, source); global::ProtoBuf.ProtoReader.EndSubItem(deskToken, source);

                    if (fPFDeskFld != null) obj.desk = fPFDeskFld;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFVideos(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFVideos(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        // As elsewhere, an empty body returns a new FPFVideos rather than null.
        return obj;
    }
    /// <summary>
    /// Writes FPFWord: cards as unpacked field-1 varints, then the four int fields under numbers 2
    /// to 5 when nonzero.
    /// </summary>
    private static void Write(global::MyClasses.FPFWord obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.FPFWord)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.FPFWord), obj.GetType());
        global::System.Collections.Generic.List<int> int32List = obj.cards;

        if (int32List != null)
        {
            foreach (int int32Fld in int32List)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
            }
        }
        int int32Fld0 = obj.xi;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        int int32Fld1 = obj.type;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.mark;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
        int int32Fld3 = obj.paoType;

        if (int32Fld3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld3, dest);
        }
    }
    /// <summary>
    /// Merges FPFWord data into obj or a new instance. cards is appended to, and the other fields
    /// take the last value read.
    /// </summary>
    private static global::MyClasses.FPFWord Read(global::MyClasses.FPFWord obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    global::System.Collections.Generic.List<int> int32List;
                    if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32List = obj.cards;
                    if (int32List == null) { int32List = new global::System.Collections.Generic.List<int>(); }
                    // Same packed-or-unpacked reading as the other int lists, under field 1.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int cardsField = source.FieldNumber; do { int32List.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(cardsField)); }
                    else { global::ProtoBuf.SubItemToken cardsToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { int32List.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(cardsToken, source); }
                    if (!ReferenceEquals(obj.cards, int32List)) obj.cards = int32List;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.xi = intValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.type = intValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.mark = intValue;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.paoType = intValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.FPFWord(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes Good as up to three nonzero int varints under fields 1 to 3; an all-zero Good writes
    /// nothing.
    /// </summary>
    private static void Write(global::MyClasses.Good obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.Good)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.Good), obj.GetType());
        int int32Fld = obj.card;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        int int32Fld0 = obj.price;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        int int32Fld1 = obj.discount;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
    }
    /// <summary>
    /// Reads the three Good fields into obj or a new instance; unknown numbers are skipped.
    /// </summary>
    private static global::MyClasses.Good Read(global::MyClasses.Good obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.Good(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.card = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.Good(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.price = intValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.Good(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.discount = intValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.Good(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.Good(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes Records fields 1 to 8: desk and round as ints; game and time as strings; nicknames as
    /// repeated strings; scores and jifens as repeated int varints; and span as a 64-bit varint.
    /// </summary>
    private static void Write(global::MyClasses.Records obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.Records)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.Records), obj.GetType());
        int int32Fld = obj.desk;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        string stringFld = obj.game;

        if (stringFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld, dest);
        }
        // time here is a string, unlike the long time of BreakDeskBoard, so it uses the
        // length-delimited wire type.
        string stringFld0 = obj.time;

        if (stringFld0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld0, dest);
        }
        int int32Fld0 = obj.round;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        global::System.Collections.Generic.List<string> stringList = obj.nicknames;

        if (stringList != null)
        {
            foreach (string stringFld1 in stringList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(stringFld1, dest);
            }
        }
        global::System.Collections.Generic.List<int> int32List = obj.scores;

        if (int32List != null)
        {
            foreach (int int32Fld1 in int32List)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
            }
        }
        // span is written with WriteInt64 and read back with ReadInt64, and is omitted when zero.
        long int64Fld = obj.span;

        if (int64Fld != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(int64Fld, dest);
        }
        global::System.Collections.Generic.List<int> int32List0 = obj.jifens;

        if (int32List0 != null)
        {
            foreach (int int32Fld1 in int32List0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
            }
        }
    }
    /// <summary>
    /// Merges Records data into obj or a new instance, appending nicknames, scores and jifens to
    /// any existing lists.
    /// </summary>
    private static global::MyClasses.Records Read(global::MyClasses.Records obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.desk = intValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string gameValue = source.ReadString();

                    if (gameValue != null) obj.game = gameValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string timeValue = source.ReadString();

                    if (timeValue != null) obj.time = timeValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.round = intValue;
                    break;
                case 5:
                    global::System.Collections.Generic.List<string> stringList;
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    stringList = obj.nicknames;
                    // Consecutive field-5 strings are gathered in one pass. A field-5 entry that
                    // follows some other field starts a new pass, which appends to the same list.
                    if (stringList == null) { stringList = new global::System.Collections.Generic.List<string>(); } int nicknamesField = source.FieldNumber; do { stringList.Add(source.ReadString()); } while (source.TryReadFieldHeader(nicknamesField));
                    if (!ReferenceEquals(obj.nicknames, stringList)) obj.nicknames = stringList;
                    break;
                case 6:
                    global::System.Collections.Generic.List<int> int32List;
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32List = obj.scores;
                    if (int32List == null) { int32List = new global::System.Collections.Generic.List<int>(); }
                    // scores can arrive packed or one per header; both paths append.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int scoresField = source.FieldNumber; do { int32List.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(scoresField)); }
                    else { global::ProtoBuf.SubItemToken scoresToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { int32List.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(scoresToken, source); }
                    if (!ReferenceEquals(obj.scores, int32List)) obj.scores = int32List;
                    break;
                case 7:
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    long spanValue = source.ReadInt64();
                    obj.span = spanValue;
                    break;
                case 8:
                    global::System.Collections.Generic.List<int> int32List0;
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int32List0 = obj.jifens;
                    if (int32List0 == null) { int32List0 = new global::System.Collections.Generic.List<int>(); }
                    // jifens is read the same way as scores, under field 8.
                    if (source.WireType != global::ProtoBuf.WireType.String) { int jifensField = source.FieldNumber; do { int32List0.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(jifensField)); }
                    else { global::ProtoBuf.SubItemToken jifensToken = global::ProtoBuf.ProtoReader.StartSubItem(source); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { int32List0.Add(source.ReadInt32()); } global::ProtoBuf.ProtoReader.EndSubItem(jifensToken, source); }
                    if (!ReferenceEquals(obj.jifens, int32List0)) obj.jifens = int32List0;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.Records(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes each Good of goods as a nested message under field 1.
    /// </summary>
    private static void Write(global::MyClasses.Shop obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.Shop)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.Shop), obj.GetType());
        global::System.Collections.Generic.List<global::MyClasses.Good> goodList = obj.goods;

        if (goodList != null)
        {
            foreach (global::MyClasses.Good goodFld in goodList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken goodToken = global::ProtoBuf.ProtoWriter.StartSubItem(goodFld, dest);
                Write(goodFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(goodToken, dest);
            }
        }
    }
    /// <summary>
    /// Appends Good entries read from consecutive field-1 sub-items to obj.goods.
    /// </summary>
    private static global::MyClasses.Shop Read(global::MyClasses.Shop obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            global::System.Collections.Generic.List<global::MyClasses.Good> goodList;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.Shop(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    goodList = obj.goods;
                    if (goodList == null) { goodList = new global::System.Collections.Generic.List<global::MyClasses.Good>(); } int goodsField = source.FieldNumber; do { global::ProtoBuf.SubItemToken goodToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::MyClasses.Good goodItem = Read((global::MyClasses.Good)null, source); global::ProtoBuf.ProtoReader.EndSubItem(goodToken, source); goodList.Add(goodItem); } while (source.TryReadFieldHeader(goodsField));
                    if (!ReferenceEquals(obj.goods, goodList)) obj.goods = goodList;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.Shop(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.Shop(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes User fields 1 to 12: id and fakeid as 64-bit varints; unionid, nickname, headimgurl
    /// and ip as strings; and six int fields as varints. Each field is omitted when zero or null.
    /// </summary>
    private static void Write(global::MyClasses.User obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.User)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.User), obj.GetType());
        long int64Fld = obj.id;

        if (int64Fld != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(int64Fld, dest);
        }
        long int64Fld0 = obj.fakeid;

        if (int64Fld0 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(int64Fld0, dest);
        }
        string stringFld = obj.unionid;

        if (stringFld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld, dest);
        }
        string stringFld0 = obj.nickname;

        if (stringFld0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld0, dest);
        }
        int int32Fld = obj.sex;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        string stringFld1 = obj.headimgurl;

        if (stringFld1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld1, dest);
        }
        int int32Fld0 = obj.game;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        int int32Fld1 = obj.desk;

        if (int32Fld1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld1, dest);
        }
        int int32Fld2 = obj.seat;

        if (int32Fld2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld2, dest);
        }
        int int32Fld3 = obj.card;

        if (int32Fld3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld3, dest);
        }
        int int32Fld4 = obj.benefit;

        if (int32Fld4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld4, dest);
        }
        string stringFld2 = obj.ip;

        if (stringFld2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stringFld2, dest);
        }
    }
    /// <summary>
    /// Reads User fields into obj or a new instance. A string field keeps its previous value if the
    /// reader returns null, and every other field takes the last value read.
    /// </summary>
    private static global::MyClasses.User Read(global::MyClasses.User obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            long longValue;
            int intValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    longValue = source.ReadInt64();
                    obj.id = longValue;
                    break;
                case 2:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    longValue = source.ReadInt64();
                    obj.fakeid = longValue;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string unionidValue = source.ReadString();

                    if (unionidValue != null) obj.unionid = unionidValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string nicknameValue = source.ReadString();

                    if (nicknameValue != null) obj.nickname = nicknameValue;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.sex = intValue;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string headimgurlValue = source.ReadString();

                    if (headimgurlValue != null) obj.headimgurl = headimgurlValue;
                    break;
                case 7:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.game = intValue;
                    break;
                case 8:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.desk = intValue;
                    break;
                case 9:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.seat = intValue;
                    break;
                case 10:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.card = intValue;
                    break;
                case 11:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    intValue = source.ReadInt32();
                    obj.benefit = intValue;
                    break;
                case 12:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    string ipValue = source.ReadString();

                    if (ipValue != null) obj.ip = ipValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.User(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        // No fields still returns a new User instance.
        return obj;
    }
    /// <summary>
    /// Writes Video: eventcode as a byte varint, eventparas as one nested key/value message per
    /// dictionary entry, nexttime as a fixed 32-bit float, two int fields under numbers 4 and 5,
    /// and a byte array under field 6.
    /// </summary>
    private static void Write(global::MyClasses.Video obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::MyClasses.Video)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MyClasses.Video), obj.GetType());
        byte byteFld = obj.eventcode;

        if (byteFld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // WriteByte stores the byte as a varint, so values above 127 take two bytes.
            global::ProtoBuf.ProtoWriter.WriteByte(byteFld, dest);
        }
        global::System.Collections.Generic.Dictionary<byte, int> byte_map = obj.eventparas;

        if (byte_map != null)
        {
            // Entries follow the dictionary's enumeration order. Each becomes a field-2 message
            // with the key under 1 and the value under 2, which is the entry layout protobuf uses
            // for maps.
            foreach (global::System.Collections.Generic.KeyValuePair<byte, int> kvpFld in byte_map)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // A KeyValuePair is a struct, so no object is handed to StartSubItem;
                // Write(KeyValuePair) fills the region.
                global::ProtoBuf.SubItemToken kvpFldToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(kvpFld, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(kvpFldToken, dest);
            }
        }
        float singleFld = obj.nexttime;

        // Fixed32 stores the float as four raw bytes. 0F is skipped, and because -0F compares
        // equal to 0F, a negative zero is skipped too; the reader then keeps its existing
        // nexttime.
        if (singleFld != 0F)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(singleFld, dest);
        }
        int int32Fld = obj.v4;

        if (int32Fld != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld, dest);
        }
        int int32Fld0 = obj.v5;

        if (int32Fld0 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(int32Fld0, dest);
        }
        byte[] bytes_fld = obj.v7;

        // A null array is omitted, while an empty array is still written as a zero-length field 6.
        if (bytes_fld != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(bytes_fld, dest);
        }
    }
    /// <summary>
    /// Merges Video data into obj or a new instance. Entries of eventparas are added to the
    /// existing dictionary, and the byte array is extended.
    /// </summary>
    private static global::MyClasses.Video Read(global::MyClasses.Video obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            byte byteValue;
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadByte decodes the varint that WriteByte produced.
                    byteValue = source.ReadByte();
                    obj.eventcode = byteValue;
                    break;
                case 2:
                    global::System.Collections.Generic.Dictionary<byte, int> byte_map;
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // The existing dictionary is reused when there is one, so entries from before
                    // the read remain.
                    byte_map = obj.eventparas;
                    // Each entry sits in its own sub-item and is decoded by Read(KeyValuePair)
                    // from a default seed, so a key or value absent from the entry becomes 0.
                    // Dictionary.Add throws ArgumentException for a key already present, whether
                    // that key came earlier in this data or was in the dictionary before the read.
                    if (byte_map == null) { byte_map = new global::System.Collections.Generic.Dictionary<byte, int>(); } int eventparasField = source.FieldNumber; do { global::ProtoBuf.SubItemToken pairToken = global::ProtoBuf.ProtoReader.StartSubItem(source); global::System.Collections.Generic.KeyValuePair<byte, int> pair = Read(default(global::System.Collections.Generic.KeyValuePair<byte, int>), source); global::ProtoBuf.ProtoReader.EndSubItem(pairToken, source); byte_map.Add(pair.Key, pair.Value); } while (source.TryReadFieldHeader(eventparasField));
                    // Stored back only when the dictionary was created in this case.
                    if (!ReferenceEquals(obj.eventparas, byte_map)) obj.eventparas = byte_map;
                    break;
                case 3:
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadSingle reads the four Fixed32 bytes that WriteSingle wrote.
                    float nexttimeValue = source.ReadSingle();
                    obj.nexttime = nexttimeValue;
                    break;
                case 4:
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int v4Value = source.ReadInt32();
                    obj.v4 = v4Value;
                    break;
                case 5:
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    int v5Value = source.ReadInt32();
                    obj.v5 = v5Value;
                    break;
                case 6:
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    byte[] bytes_fld = obj.v7;
                    // AppendBytes receives the current array and returns it with the newly read
                    // bytes added after it, so repeated field-6 entries accumulate rather than
                    // replace each other.
                    byte[] bytesValue = global::ProtoBuf.ProtoReader.AppendBytes(bytes_fld, source);

                    if (bytesValue != null) obj.v7 = bytesValue;
                    break;
                default:
                    if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { obj = new global::MyClasses.Video(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        // With no fields, a new Video is returned.
        return obj;
    }
    /// <summary>
    /// Writes one dictionary entry. Key and value are always written, zeros included, so both
    /// fields are present in every entry. There is no subtype check because a struct cannot be
    /// derived from.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<byte, int> obj, global::ProtoBuf.ProtoWriter dest)
    {
        byte key = obj.Key;
        // Field 1 carries the key as a varint and field 2 the value, matching the cases in
        // Read(KeyValuePair).
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteByte(key, dest);
        int value = obj.Value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
    }
    /// <summary>
    /// Starts from the key and value of the pair passed in and overwrites each with whatever the
    /// data carries. It then returns a new pair, since KeyValuePair has no setters. Fields other
    /// than 1 and 2 are skipped.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<byte, int> Read(global::System.Collections.Generic.KeyValuePair<byte, int> obj, global::ProtoBuf.ProtoReader source)
    {
        byte key = obj.Key;
        int value = obj.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // A later field 1 in the same entry replaces an earlier one.
                        key = source.ReadByte();
                        break;
                    }
                case 2:
                    {
                        value = source.ReadInt32();
                        break;
                    }
                default:
                    {
                        source.SkipField();
                        break;
                    }
            }
        }
        // With a default seed and only field 2 read as 9, the result is key 0 and value 9.
        obj = new global::System.Collections.Generic.KeyValuePair<byte, int>(key, value);
        return obj;
    }

    /// <summary>
    /// Maps a runtime type to its knownTypes index. Array.IndexOf compares Type objects for
    /// equality, so a subclass of a listed type is not found, and any type not listed yields -1.
    /// </summary>
    protected override int GetKeyImpl(global::System.Type type)
    {
        return global::System.Array.IndexOf(knownTypes, type);
    }

    /// <summary>
    /// Dispatches by key to the typed Write overload. A value whose type does not match the one
    /// registered at that index fails in the cast. A null value passed to a class overload throws
    /// at its GetType call. Keys outside 0 to 17 write nothing.
    /// </summary>
    protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
    {
        switch (key)
        {
            // Case numbers equal the knownTypes indexes, from 0 for Battle through 17 for the
            // dictionary entry pair.
            case 0:
                Write((global::MyClasses.Battle)value, dest);
                break;
            case 1:
                Write((global::MyClasses.BreakDeskBoard)value, dest);
                break;
            case 2:
                Write((global::MyClasses.FPFChiWords)value, dest);
                break;
            case 3:
                Write((global::MyClasses.FPFDesk)value, dest);
                break;
            case 4:
                Write((global::MyClasses.FPFHuData)value, dest);
                break;
            case 5:
                Write((global::MyClasses.FPFHuPengChiBoard)value, dest);
                break;
            case 6:
                Write((global::MyClasses.FPFHuType)value, dest);
                break;
            case 7:
                Write((global::MyClasses.FPFPlayer)value, dest);
                break;
            case 8:
                Write((global::MyClasses.FPFResult)value, dest);
                break;
            case 9:
                Write((global::MyClasses.FPFResultPlayer)value, dest);
                break;
            case 10:
                Write((global::MyClasses.FPFVideos)value, dest);
                break;
            case 11:
                Write((global::MyClasses.FPFWord)value, dest);
                break;
            case 12:
                Write((global::MyClasses.Good)value, dest);
                break;
            case 13:
                Write((global::MyClasses.Records)value, dest);
                break;
            case 14:
                Write((global::MyClasses.Shop)value, dest);
                break;
            case 15:
                Write((global::MyClasses.User)value, dest);
                break;
            case 16:
                Write((global::MyClasses.Video)value, dest);
                break;
            case 17:
                // Unboxes the pair; a null value here throws rather than writing an empty entry.
                Write((global::System.Collections.Generic.KeyValuePair<byte, int>)value, dest);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Dispatches by key to the typed Read overload. value is the existing instance to merge into,
    /// or null to create one. Keys outside 0 to 17 return null without touching the reader.
    /// </summary>
    protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
    {
        switch (key)
        {
            // Casting a null value to a class type is allowed, and each class Read then creates
            // its own instance.
            case 0: return Read((global::MyClasses.Battle)value, source);
            case 1: return Read((global::MyClasses.BreakDeskBoard)value, source);
            case 2: return Read((global::MyClasses.FPFChiWords)value, source);
            case 3: return Read((global::MyClasses.FPFDesk)value, source);
            case 4: return Read((global::MyClasses.FPFHuData)value, source);
            case 5: return Read((global::MyClasses.FPFHuPengChiBoard)value, source);
            case 6: return Read((global::MyClasses.FPFHuType)value, source);
            case 7: return Read((global::MyClasses.FPFPlayer)value, source);
            case 8: return Read((global::MyClasses.FPFResult)value, source);
            case 9: return Read((global::MyClasses.FPFResultPlayer)value, source);
            case 10: return Read((global::MyClasses.FPFVideos)value, source);
            case 11: return Read((global::MyClasses.FPFWord)value, source);
            case 12: return Read((global::MyClasses.Good)value, source);
            case 13: return Read((global::MyClasses.Records)value, source);
            case 14: return Read((global::MyClasses.Shop)value, source);
            case 15: return Read((global::MyClasses.User)value, source);
            case 16: return Read((global::MyClasses.Video)value, source);
            // Pairs go through ReadKeyValuePair because unboxing a null object to a struct would
            // throw.
            case 17: return ReadKeyValuePair(value, source);
            default:
                break;
        }
        return null;
    }
    /// <summary>
    /// A null value is replaced by a default pair, so the result has key 0 and value 0 unless the
    /// data sets them. A boxed pair seeds the read with its own key and value. The returned pair is
    /// boxed again as object.
    /// </summary>
    internal static object ReadKeyValuePair(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::System.Collections.Generic.KeyValuePair<byte, int>), source) : Read((global::System.Collections.Generic.KeyValuePair<byte, int>)value, source);
    }

}

#pragma warning restore CS1591
