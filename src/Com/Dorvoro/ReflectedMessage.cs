/*
 * Implements the protobuf message interfaces once for every message class T by reflection instead
 * of per-class generated code. On first use, T's static Descriptor property is read and each
 * descriptor field becomes a Field object bound by delegates to the C# property of the same name,
 * kept in field-number order in a per-T static array. Parsing reads tags until the end of input
 * and hands each one to the Field whose tag matches; unmatched tags go into an UnknownFieldSet
 * that is written back after the known fields. Writing, sizing, merging, equality and hashing all
 * walk the same array, so they agree on field order and on which values count as absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Com.Dorvoro {
  /// <summary>Base of the protobuf messages: the wire format of T is driven by T's static MessageDescriptor.</summary>
  public abstract class ReflectedMessage<T> : IMessage<T>, IBufferMessage where T : ReflectedMessage<T>, new() {
    /// <summary>
    /// The factory calls new T(), which is why T must have a parameterless constructor.
    /// </summary>
    public static MessageParser<T> Parser { get; } = new MessageParser<T>(() => new T());
    /// <summary>
    /// Static members of a generic class exist once per closed type, so each message class caches
    /// its own descriptor and fields.
    /// </summary>
    static MessageDescriptor descriptor;
    static Field[] fields;
    /// <summary>
    /// Stays null until a tag with no matching field is read or merged in.
    /// </summary>
    UnknownFieldSet unknown;

    // Read lazily: the Reflection class touches Parser while its own descriptor is still being built.
    static MessageDescriptor Desc => descriptor ??= (MessageDescriptor)typeof(T).GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null);
    /// <summary>
    /// Field-number order makes the output list fields in ascending number, e.g. field 1 before
    /// field 3 whatever the property order in the class.
    /// </summary>
    static Field[] Fields => fields ??= Desc.Fields.InFieldNumberOrder().Select(Field.Create).ToArray();
    MessageDescriptor IMessage.Descriptor => Desc;
    /// <summary>
    /// String setters route through this, so assigning null throws instead of storing it.
    /// </summary>
    protected static string S(string value) => ProtoPreconditions.CheckNotNull(value, nameof(value));

    /// <summary>
    /// Both stream methods go through the context-based path, which ends in InternalMergeFrom and
    /// InternalWriteTo below.
    /// </summary>
    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);
    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext ctx) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = ctx.ReadTag()) != 0) {
        // AltTag lets a repeated scalar field accept both its packed and unpacked encodings; the
        // search is linear over the fields for every tag.
        Field f = Array.Find(Fields, x => x.Tag == tag || x.AltTag == tag);
        // An unrecognised field is consumed whole into the unknown set, so parsing continues past
        // it and the data is kept for re-serialisation.
        if (f != null) f.Read((T)this, ref ctx); else unknown = UnknownFieldSet.MergeFieldFrom(unknown, ref ctx);
      }
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext ctx) {
      foreach (Field f in Fields) f.Write((T)this, ref ctx);
      // Unknown fields follow all known ones in the output.
      unknown?.WriteTo(ref ctx);
    }

    public int CalculateSize() {
      // The size includes the unknown fields so that it matches what InternalWriteTo writes.
      int size = unknown?.CalculateSize() ?? 0;
      foreach (Field f in Fields) size += f.Size((T)this);
      return size;
    }

    public void MergeFrom(T other) {
      // Merging null leaves the message unchanged rather than throwing.
      if (other == null) return;
      // Each Field kind has its own merge rule: scalars only copy non-default values, nested
      // messages merge, repeated fields append.
      foreach (Field f in Fields) f.Merge((T)this, other);
      unknown = UnknownFieldSet.MergeFrom(unknown, other.unknown);
    }

    /// <summary>
    /// Because Msg.Merge builds fresh nested objects in the new instance, the clone does not share
    /// nested messages with the original.
    /// </summary>
    public T Clone() { T copy = new T(); copy.MergeFrom((T)this); return copy; }
    /// <summary>
    /// Equal when every field compares the same and the unknown sets are equal; a null other is
    /// never equal.
    /// </summary>
    public bool Equals(T other) => ReferenceEquals(this, other) || other != null && Array.TrueForAll(Fields, f => f.Same((T)this, other)) && Equals(unknown, other.unknown);
    public override bool Equals(object other) => Equals(other as T);
    public override int GetHashCode() {
      // Fields at their default value contribute 0 to the XOR in One.Hash, so they leave the hash
      // unchanged.
      int hash = unknown?.GetHashCode() ?? 1;
      foreach (Field f in Fields) hash ^= f.Hash((T)this);
      return hash;
    }
    /// <summary>
    /// The diagnostic JSON formatter is used so ToString does not throw on content that plain JSON
    /// formatting rejects.
    /// </summary>
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>Reads, writes, merges and compares one field through its C# property.</summary>
    abstract class Field {
      /// <summary>
      /// Tag is what Write emits; AltTag is a second tag accepted on read and equals Tag when there
      /// is no alternative.
      /// </summary>
      public uint Tag, AltTag;
      public abstract void Read(T m, ref ParseContext ctx);
      public abstract void Write(T m, ref WriteContext ctx);
      public abstract int Size(T m);
      public abstract void Merge(T to, T from);
      public abstract bool Same(T a, T b);
      public abstract int Hash(T m);

      public static Field Create(FieldDescriptor f) {
        // The C# class must have a public property named exactly as the descriptor's PropertyName,
        // or the delegate binding below fails.
        PropertyInfo p = typeof(T).GetProperty(f.PropertyName);
        FieldType t = f.FieldType;
        // Every other type, including bool, enums and the variable-length integers, uses the
        // varint wire type.
        WireFormat.WireType wire = t switch {
          FieldType.Double or FieldType.Fixed64 or FieldType.SFixed64 => WireFormat.WireType.Fixed64,
          FieldType.Float or FieldType.Fixed32 or FieldType.SFixed32 => WireFormat.WireType.Fixed32,
          FieldType.String or FieldType.Bytes or FieldType.Message => WireFormat.WireType.LengthDelimited,
          _ => WireFormat.WireType.Varint };
        // A tag is the field number shifted left three bits plus the wire type: field 3 as a
        // varint gives 3*8+0 = 24 and its packed tag is 3*8+2 = 26.
        uint tag = WireFormat.MakeTag(f.FieldNumber, wire), packed = WireFormat.MakeTag(f.FieldNumber, WireFormat.WireType.LengthDelimited);
        // For string, bytes and message fields the tag already is the length-delimited one (26 in
        // the example), so they are never packable.
        bool packable = f.IsRepeated && tag != packed;
        // A packed field's codec is built with the packed tag so Write emits packed data; enum and
        // message codecs also need the field's CLR type.
        object codec = Codec(t, packable && f.IsPacked ? packed : tag, t == FieldType.Enum ? f.EnumType.ClrType : t == FieldType.Message ? f.MessageType.ClrType : null);
        // The codec's generic argument is the property's value type, so each property's type must
        // match its descriptor field's codec type.
        Type v = codec.GetType().GetGenericArguments()[0];
        // Repeated wins over the field type, so a repeated message field is a Many, not a Msg.
        Type kind = f.IsRepeated ? typeof(Many<>) : t == FieldType.Message ? typeof(Msg<>) : typeof(One<>);
        // Every Field subclass has a (PropertyInfo, codec) constructor, which is what this call
        // relies on.
        Field field = (Field)Activator.CreateInstance(kind.MakeGenericType(typeof(T), v), p, codec);
        field.Tag = tag;
        field.AltTag = packable ? packed : tag;
        return field;
      }

      /// <summary>
      /// Enum and message codecs need a generic type argument known only at run time, so their
      /// helpers are invoked through MakeGenericMethod.
      /// </summary>
      static object Codec(FieldType t, uint tag, Type clr) => t switch {
        FieldType.Int32 => FieldCodec.ForInt32(tag), FieldType.Int64 => FieldCodec.ForInt64(tag),
        FieldType.UInt32 => FieldCodec.ForUInt32(tag), FieldType.UInt64 => FieldCodec.ForUInt64(tag),
        FieldType.SInt32 => FieldCodec.ForSInt32(tag), FieldType.SInt64 => FieldCodec.ForSInt64(tag),
        FieldType.Fixed32 => FieldCodec.ForFixed32(tag), FieldType.Fixed64 => FieldCodec.ForFixed64(tag),
        FieldType.SFixed32 => FieldCodec.ForSFixed32(tag), FieldType.SFixed64 => FieldCodec.ForSFixed64(tag),
        FieldType.Bool => FieldCodec.ForBool(tag), FieldType.String => FieldCodec.ForString(tag), FieldType.Bytes => FieldCodec.ForBytes(tag),
        FieldType.Float => FieldCodec.ForFloat(tag), FieldType.Double => FieldCodec.ForDouble(tag),
        _ => typeof(Field).GetMethod(t == FieldType.Enum ? nameof(EnumCodec) : nameof(MessageCodec), BindingFlags.NonPublic | BindingFlags.Static)
          .MakeGenericMethod(clr).Invoke(null, new object[] { tag }) };
      /// <summary>
      /// The casts through object unbox between the enum and int, which requires the enum's
      /// underlying type to be int.
      /// </summary>
      static FieldCodec<E> EnumCodec<E>(uint tag) where E : struct, Enum => FieldCodec.ForEnum(tag, e => (int)(object)e, i => (E)(object)i);
      /// <summary>
      /// Nested messages parse with their own class's static Parser, so M must itself derive from
      /// ReflectedMessage.
      /// </summary>
      static FieldCodec<M> MessageCodec<M>(uint tag) where M : ReflectedMessage<M>, new() => FieldCodec.ForMessage(tag, ReflectedMessage<M>.Parser);
    }

    /// <summary>Proto3 scalar, string, bytes or enum: absent when it holds the default value.</summary>
    sealed class One<V> : Field {
      /// <summary>
      /// The protobuf comparers treat floating-point values bitwise, so two NaNs compare equal
      /// here.
      /// </summary>
      static readonly EqualityComparer<V> eq = ProtobufEqualityComparers.GetEqualityComparer<V>();
      /// <summary>
      /// The absent value is "" for strings, the empty ByteString for bytes and default(V) (0,
      /// false or the 0 enum value) otherwise.
      /// </summary>
      static readonly V none = typeof(V) == typeof(string) ? (V)(object)"" : typeof(V) == typeof(ByteString) ? (V)(object)ByteString.Empty : default;
      static bool Empty(V v) => EqualityComparer<V>.Default.Equals(v, none); // like protoc: -0.0 counts as absent
      readonly Func<T, V> get; readonly Action<T, V> set; readonly FieldCodec<V> codec;
      /// <summary>
      /// The delegates are created once per field, so later calls do not go through reflection; the
      /// property needs both a public getter and setter.
      /// </summary>
      public One(PropertyInfo p, FieldCodec<V> c) { get = p.GetMethod.CreateDelegate<Func<T, V>>(); set = p.SetMethod.CreateDelegate<Action<T, V>>(); codec = c; }
      /// <summary>
      /// Each read overwrites, so when a field appears twice on the wire the last value wins.
      /// </summary>
      public override void Read(T m, ref ParseContext ctx) => set(m, codec.Read(ref ctx));
      /// <summary>
      /// Default values are skipped, so a field set to 0 or "" takes no bytes on the wire.
      /// </summary>
      public override void Write(T m, ref WriteContext ctx) { V v = get(m); if (!Empty(v)) codec.WriteTagAndValue(ref ctx, v); }
      public override int Size(T m) { V v = get(m); return Empty(v) ? 0 : codec.CalculateSizeWithTag(v); }
      /// <summary>
      /// Only non-default values overwrite, so merging can never reset a field back to its default.
      /// </summary>
      public override void Merge(T to, T from) { V v = get(from); if (!Empty(v)) set(to, v); }
      public override bool Same(T a, T b) => eq.Equals(get(a), get(b));
      public override int Hash(T m) { V v = get(m); return Empty(v) ? 0 : eq.GetHashCode(v); }
    }

    /// <summary>Nested message: null when absent, merged into the existing value when read or merged.</summary>
    sealed class Msg<V> : Field where V : ReflectedMessage<V>, new() {
      readonly Func<T, V> get; readonly Action<T, V> set; readonly FieldCodec<V> codec;
      public Msg(PropertyInfo p, FieldCodec<V> c) { get = p.GetMethod.CreateDelegate<Func<T, V>>(); set = p.SetMethod.CreateDelegate<Action<T, V>>(); codec = c; }
      /// <summary>
      /// Creates and stores an empty nested message when the property is null, so reads and merges
      /// always have an object to merge into.
      /// </summary>
      V Own(T m) { V v = get(m); if (v == null) set(m, v = new V()); return v; }
      /// <summary>
      /// Reading merges into the existing nested message, so two occurrences of the field combine
      /// instead of replacing each other.
      /// </summary>
      public override void Read(T m, ref ParseContext ctx) => ctx.ReadMessage(Own(m));
      public override void Write(T m, ref WriteContext ctx) => codec.WriteTagAndValue(ref ctx, get(m));
      public override int Size(T m) => codec.CalculateSizeWithTag(get(m));
      /// <summary>
      /// A null source is skipped; otherwise its fields merge into this message's own copy.
      /// </summary>
      public override void Merge(T to, T from) { V v = get(from); if (v != null) Own(to).MergeFrom(v); }
      /// <summary>
      /// The static object.Equals treats two nulls as equal and otherwise calls the nested
      /// message's Equals.
      /// </summary>
      public override bool Same(T a, T b) => Equals(get(a), get(b));
      public override int Hash(T m) => get(m)?.GetHashCode() ?? 0;
    }

    /// <summary>Repeated field: packed scalars are written packed and read in either form.</summary>
    sealed class Many<V> : Field {
      /// <summary>
      /// Repeated properties need only a getter; the list object is created once and then filled or
      /// appended to.
      /// </summary>
      readonly Func<T, RepeatedField<V>> get; readonly FieldCodec<V> codec;
      public Many(PropertyInfo p, FieldCodec<V> c) { get = p.GetMethod.CreateDelegate<Func<T, RepeatedField<V>>>(); codec = c; }
      /// <summary>
      /// The library's AddEntriesFrom reads either encoding of a packable field, which is what
      /// makes AltTag work.
      /// </summary>
      public override void Read(T m, ref ParseContext ctx) => get(m).AddEntriesFrom(ref ctx, codec);
      public override void Write(T m, ref WriteContext ctx) => get(m).WriteTo(ref ctx, codec);
      public override int Size(T m) => get(m).CalculateSize(codec);
      /// <summary>
      /// Merge appends a copy of the other message's entries after this message's own.
      /// </summary>
      public override void Merge(T to, T from) => get(to).Add(get(from).Clone());
      /// <summary>
      /// RepeatedField equality compares the entries one by one in order.
      /// </summary>
      public override bool Same(T a, T b) => get(a).Equals(get(b));
      public override int Hash(T m) => get(m).GetHashCode();
    }
  }
}
