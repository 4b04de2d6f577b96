/*
 * Reads the RSA modulus and exponent from a Base64 public key, using Mono's ASN1 parser through
 * reflection. The outer sequence's second item is the bit string that holds the key. Its first
 * byte is dropped, and the rest is parsed as the inner sequence of modulus and exponent.
 */
using System.Xml.Serialization;
using System.Security.Cryptography;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using UnityEngine;

internal class RSA {
    public static void SimpleParseASN1(string publicKey, ref byte[] modulus, ref byte[] exponent) {
        Byte[] blob = Convert.FromBase64String(publicKey);
 
        // Type.GetType returns null if this type is not found, and GetConstructor then throws.
        var mi = Type.GetType("Mono.Security.ASN1");
        var constructor = mi.GetConstructor(new Type[] { typeof(byte[]) });
        var propertyValue = mi.GetProperty("Value");
        var propertyItem = mi.GetProperty("Item");
 
        object sequence = constructor.Invoke(new object[] { blob });
        object bitstring = propertyItem.GetValue(sequence, new object[] { 1 });
        Byte[] x = (Byte[])propertyValue.GetValue(bitstring, null);
 
        // The first byte of the bit string counts unused bits; what follows is the inner key
        // sequence.
        Byte[] blob2 = new Byte[x.Length - 1];
        Array.Copy(x, 1, blob2, 0, x.Length - 1);
        sequence = constructor.Invoke(new object[] { blob2 });
 
        var modulusItem = propertyItem.GetValue(sequence, new object[] { 0 });
        var exponentItem = propertyItem.GetValue(sequence, new object[] { 1 });
 
        // Value gives the raw integer bytes, so the modulus can start with a zero sign byte.
        modulus = (byte[])propertyValue.GetValue(modulusItem, null);
        exponent = (byte[])propertyValue.GetValue(exponentItem, null);
    }
}
