// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes (a Unity plug-in no registry serves).
// Each type keeps its value XOR-ed with a per-value random key, so the plain number never sits in memory,
// and converts implicitly to and from its plain type, so it acts like that type in every expression.
using System;
using System.Globalization;
using System.Threading;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class ObscuredKey
    {
        static int seed = Environment.TickCount;
        // A fresh non-zero key for each stored value (a zeroed struct has key 0 and means the default value).
        internal static int Next() { int k = Interlocked.Add(ref seed, 0x6D2B79F5) | 1; return k; }
        internal static long NextLong() { return ((long)Next() << 32) | (uint)Next(); }
    }

    /// <summary>
    /// Unlike the plug-in's obscured types, this one and the ones below keep no decoy copy, tell no
    /// cheating detector of tampering and offer no way to re-key a stored value. An edited hidden
    /// field simply decodes to some other value. A new key comes only when a value is assigned or
    /// stepped with ++ or --.
    /// </summary>
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>, IComparable, IFormattable
    {
        private int currentCryptoKey;
        private int hiddenValue;

        private ObscuredInt(int value) { currentCryptoKey = ObscuredKey.Next(); hiddenValue = value ^ currentCryptoKey; }
        private int Decrypt() { return hiddenValue ^ currentCryptoKey; }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Decrypt(); }
        public static ObscuredInt operator ++(ObscuredInt input) { return new ObscuredInt(input.Decrypt() + 1); }
        public static ObscuredInt operator --(ObscuredInt input) { return new ObscuredInt(input.Decrypt() - 1); }

        public override bool Equals(object obj) { return obj is ObscuredInt o && Equals(o); }
        public bool Equals(ObscuredInt obj) { return Decrypt() == obj.Decrypt(); }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public int CompareTo(ObscuredInt other) { return Decrypt().CompareTo(other.Decrypt()); }
        public int CompareTo(object obj) { return obj is ObscuredInt o ? CompareTo(o) : Decrypt().CompareTo(obj); }
        public override string ToString() { return Decrypt().ToString(); }
        public string ToString(string format) { return Decrypt().ToString(format); }
        public string ToString(IFormatProvider provider) { return Decrypt().ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Decrypt().ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredLong : IEquatable<ObscuredLong>, IComparable<ObscuredLong>, IComparable, IFormattable
    {
        private long currentCryptoKey;
        private long hiddenValue;

        private ObscuredLong(long value) { currentCryptoKey = ObscuredKey.NextLong(); hiddenValue = value ^ currentCryptoKey; }
        private long Decrypt() { return hiddenValue ^ currentCryptoKey; }

        public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
        public static implicit operator long(ObscuredLong value) { return value.Decrypt(); }
        public static ObscuredLong operator ++(ObscuredLong input) { return new ObscuredLong(input.Decrypt() + 1); }
        public static ObscuredLong operator --(ObscuredLong input) { return new ObscuredLong(input.Decrypt() - 1); }

        public override bool Equals(object obj) { return obj is ObscuredLong o && Equals(o); }
        public bool Equals(ObscuredLong obj) { return Decrypt() == obj.Decrypt(); }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public int CompareTo(ObscuredLong other) { return Decrypt().CompareTo(other.Decrypt()); }
        public int CompareTo(object obj) { return obj is ObscuredLong o ? CompareTo(o) : Decrypt().CompareTo(obj); }
        public override string ToString() { return Decrypt().ToString(); }
        public string ToString(string format) { return Decrypt().ToString(format); }
        public string ToString(IFormatProvider provider) { return Decrypt().ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Decrypt().ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>, IComparable<ObscuredFloat>, IComparable, IFormattable
    {
        private int currentCryptoKey;
        private int hiddenValue;

        private ObscuredFloat(float value)
        {
            currentCryptoKey = ObscuredKey.Next();
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ currentCryptoKey;
        }
        private float Decrypt()
        {
            // A zeroed struct (key 0, hidden 0) decodes to the bits of 0f.
            return BitConverter.Int32BitsToSingle(hiddenValue ^ currentCryptoKey);
        }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.Decrypt(); }
        public static ObscuredFloat operator ++(ObscuredFloat input) { return new ObscuredFloat(input.Decrypt() + 1); }
        public static ObscuredFloat operator --(ObscuredFloat input) { return new ObscuredFloat(input.Decrypt() - 1); }

        public override bool Equals(object obj) { return obj is ObscuredFloat o && Equals(o); }
        public bool Equals(ObscuredFloat obj) { return Decrypt().Equals(obj.Decrypt()); }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public int CompareTo(ObscuredFloat other) { return Decrypt().CompareTo(other.Decrypt()); }
        public int CompareTo(object obj) { return obj is ObscuredFloat o ? CompareTo(o) : Decrypt().CompareTo(obj); }
        public override string ToString() { return Decrypt().ToString(); }
        public string ToString(string format) { return Decrypt().ToString(format); }
        public string ToString(IFormatProvider provider) { return Decrypt().ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Decrypt().ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredDouble : IEquatable<ObscuredDouble>, IComparable<ObscuredDouble>, IComparable, IFormattable
    {
        private long currentCryptoKey;
        private long hiddenValue;

        private ObscuredDouble(double value)
        {
            currentCryptoKey = ObscuredKey.NextLong();
            hiddenValue = BitConverter.DoubleToInt64Bits(value) ^ currentCryptoKey;
        }
        private double Decrypt() { return BitConverter.Int64BitsToDouble(hiddenValue ^ currentCryptoKey); }

        public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
        public static implicit operator double(ObscuredDouble value) { return value.Decrypt(); }
        public static ObscuredDouble operator ++(ObscuredDouble input) { return new ObscuredDouble(input.Decrypt() + 1); }
        public static ObscuredDouble operator --(ObscuredDouble input) { return new ObscuredDouble(input.Decrypt() - 1); }

        public override bool Equals(object obj) { return obj is ObscuredDouble o && Equals(o); }
        public bool Equals(ObscuredDouble obj) { return Decrypt().Equals(obj.Decrypt()); }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public int CompareTo(ObscuredDouble other) { return Decrypt().CompareTo(other.Decrypt()); }
        public int CompareTo(object obj) { return obj is ObscuredDouble o ? CompareTo(o) : Decrypt().CompareTo(obj); }
        public override string ToString() { return Decrypt().ToString(); }
        public string ToString(string format) { return Decrypt().ToString(format); }
        public string ToString(IFormatProvider provider) { return Decrypt().ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Decrypt().ToString(format, provider); }
    }

    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        private int currentCryptoKey;
        private int hiddenValue;

        private ObscuredBool(bool value) { currentCryptoKey = ObscuredKey.Next(); hiddenValue = (value ? 1 : 0) ^ currentCryptoKey; }
        private bool Decrypt() { return (hiddenValue ^ currentCryptoKey) != 0; }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.Decrypt(); }

        public override bool Equals(object obj) { return obj is ObscuredBool o && Equals(o); }
        public bool Equals(ObscuredBool obj) { return Decrypt() == obj.Decrypt(); }
        public override int GetHashCode() { return Decrypt().GetHashCode(); }
        public override string ToString() { return Decrypt().ToString(); }
    }
}
