/*
 * Checks OciEncryptor against a plain AES-CBC decryptor that applies no padding. The tests cover a
 * fixed known ciphertext, UTF-8 output zero-filled to 16-byte blocks, argument errors, and a JSON
 * round trip of OciProductList. Decrypt reverses encryption with the shared test key and IV, so
 * each test can inspect the raw plaintext bytes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Xunit;

namespace LanroLor.Mellelor.ApiHelper.Tests
{
    public class OciTests
    {
        /// <summary>
        /// Key and IV are each 16 ASCII bytes, so the key selects AES-128 and the IV fills exactly
        /// one block.
        /// </summary>
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("0123456789abcdef");
        private static readonly byte[] Iv = Encoding.UTF8.GetBytes("fedcba9876543210");

        private static byte[] Decrypt(string base64)
        {
            using var aes = Aes.Create();
            aes.Key = Key;
            aes.IV = Iv;
            // No padding is stripped, so any trailing zero bytes added by the encryptor stay in
            // the result for the tests to check.
            aes.Padding = PaddingMode.None;
            var cipher = Convert.FromBase64String(base64);
            return aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
        }

        [Fact]
        public void EncryptMatchesKnownAnswer()
        {
            // openssl enc -aes-128-cbc -nopad on "Hello OCI" padded with zero bytes to 16
            Assert.Equal("01XvzuRQ8t9BNGlipAO+Dg==", new OciEncryptor(Key, Iv).EncryptToBase64String("Hello OCI"));
        }

        [Fact]
        public void NonAsciiTextDecryptsToUtf8WithoutBomAndZeroPadded()
        {
            const string text = "Grüße, Łódź — 10 € ✓";
            var utf8 = Encoding.UTF8.GetBytes(text);
            // Pads to the next multiple of 16 and adds nothing when already aligned; for example,
            // 20 bytes gain (16 - 4) % 16 = 12 zeros, while 32 bytes gain none.
            var expected = utf8.Concat(new byte[(16 - utf8.Length % 16) % 16]).ToArray();

            Assert.Equal(expected, Decrypt(new OciEncryptor(Key, Iv).EncryptToBase64String(text)));
        }

        [Fact]
        public void EmptyTextKeyOrIvThrowsNamingIt()
        {
            // An empty string is rejected like a missing one, as is the empty IV array below.
            Assert.Equal("plainText", Assert.Throws<ArgumentNullException>(() => new OciEncryptor(Key, Iv).EncryptToBase64String("")).ParamName);
            Assert.Equal("key", Assert.Throws<ArgumentNullException>(() => new OciEncryptor(null, Iv).EncryptToBase64String("x")).ParamName);
            Assert.Equal("iv", Assert.Throws<ArgumentNullException>(() => new OciEncryptor(Key, new byte[0]).EncryptToBase64String("x")).ParamName);
        }

        [Fact]
        public void ProductListSurvivesJsonAndEncryption()
        {
            var list = new OciProductList
            {
                ApiKey = "api-key",
                UserName = "buyer@example.com",
                Password = "secret",
                CustomerId = "C-42",
                Products = new[]
                {
                    new OciProductList.Product { Id = "A-1", Quantity = 2.5m, VphQuantity = 1 },
                    new OciProductList.Product { Id = "B-2", Quantity = 3m, VphQuantity = 0 },
                },
            };
            var json = JsonSerializer.Serialize(list);

            // The zero padding must be trimmed before comparing, and serialized JSON never
            // contains a raw NUL character.
            var text = Encoding.UTF8.GetString(Decrypt(new OciEncryptor(Key, Iv).EncryptToBase64String(json))).TrimEnd('\0');

            Assert.Equal(json, text);
            Assert.Equal(json, JsonSerializer.Serialize(JsonSerializer.Deserialize<OciProductList>(text)));
        }
    }
}
