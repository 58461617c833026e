/*
 * Unit tests for the shared helpers: enum parsing and listing, checks that values parse as
 * numbers, a natural-order string comparer, recursive copy and delete of directories, and reading
 * a property by a dotted path. The file test builds its tree under a fresh temporary folder and
 * removes it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonLibrary.Enums;
using CommonLibrary.Utils;
using Xunit;

namespace Tests
{
    public class CommonLibraryTests
    {
        /// <summary>
        /// A small self-referencing type, so a dotted path can go two levels deep and meet a null
        /// child.
        /// </summary>
        private class Node
        {
            public Node Child { get; set; }
            public int Value { get; set; }
        }

        [Fact]
        public void EnumsParseWithoutRegardToCaseAndListInValueOrder()
        {
            // Parsing ignores case: both "ko" and "EN" resolve, but a name outside the enum throws
            // ArgumentException.
            Assert.Equal(LanguageCode.Ko, CommonUtils.ParseEnum<LanguageCode>("ko"));
            Assert.Equal(LanguageCode.En, EnumUtils.ParseEnum<LanguageCode>("EN"));
            Assert.Throws<ArgumentException>(() => EnumUtils.ParseEnum<LanguageCode>("Fr"));
            // Names and values are listed in declaration value order, Ko before En.
            Assert.Equal(new List<string> { "Ko", "En" }, EnumUtils.GetEnumToStringList<LanguageCode>());
            Assert.Equal(new[] { LanguageCode.Ko, LanguageCode.En }, EnumUtils.EnumToItemDataSource<LanguageCode>());
        }

        [Fact]
        public void IsConvertToDoubleNeedsEveryItemToBeANumber()
        {
            // The result is true only when every item parses; "3e2" counts because exponent
            // notation is accepted.
            Assert.True(CommonUtils.IsConvertToDouble(new List<string> { "1.5", "-2", "3e2" }));
            Assert.False(CommonUtils.IsConvertToDouble(new List<string> { "1.5", "x" }));
            // A null list gives false rather than throwing.
            Assert.False(CommonUtils.IsConvertToDouble((IList<string>)null));
            // The object overload accepts boxed ints and doubles as well as numeric strings, but a
            // null item makes the whole list false.
            Assert.True(CommonUtils.IsConvertToDouble(new List<object> { 1, 2.5, "3" }));
            Assert.False(CommonUtils.IsConvertToDouble(new List<object> { 1, null }));
        }

        [Fact]
        public void StringAsNumericComparerOrdersNumbersByValueAndNullsFirst()
        {
            List<string> items = new List<string> { "a10", "b1", null, "a2", "", "a007", "a07", "#x" };
            items.Sort(new ExtensionUtils.StringAsNumericComparer());
            // Null sorts before the empty string, and "#x" sorts before letters. Digit runs
            // compare by value, so "a2" precedes "a10". The equal values "a007" and "a07" keep a
            // fixed order, with the longer padding first, and "b1" follows every "a" item.
            Assert.Equal(new List<string> { null, "", "#x", "a2", "a007", "a07", "a10", "b1" }, items);
        }

        [Fact]
        public void FileUtilsRemoveAndCopyTrees()
        {
            // A GUID folder under the temp path keeps runs from colliding with each other.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string source = Path.Combine(root, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");

            string copy = Path.Combine(root, "copy");
            Assert.True(FileUtils.CopyDirectoryRecursively(source, copy));
            Assert.Equal("b", File.ReadAllText(Path.Combine(copy, "sub", "b.txt")));

            // Without the flag only the files at the top level go; the subfolder and its file
            // stay.
            FileUtils.RemoveAllFiles(copy);
            Assert.False(File.Exists(Path.Combine(copy, "a.txt")));
            Assert.True(File.Exists(Path.Combine(copy, "sub", "b.txt")));
            // With the flag everything inside goes, but the directory itself remains, empty.
            FileUtils.RemoveAllFiles(copy, true);
            Assert.Empty(Directory.GetFileSystemEntries(copy));

            // A directory where a file of the subfolder must go makes the nested copy fail.
            string blocked = Path.Combine(root, "blocked");
            // A folder named like the file b.txt sits where the copy must write it.
            Directory.CreateDirectory(Path.Combine(blocked, "sub", "b.txt"));
            // The failure shows as a false return value, not an exception.
            Assert.False(FileUtils.CopyDirectoryRecursively(source, blocked));

            // A non-empty tree throws IOException unless the recursive flag is passed.
            Assert.Throws<IOException>(() => FileUtils.RemoveDirectory(root));
            FileUtils.RemoveDirectory(root, true);
            Assert.False(Directory.Exists(root));
        }

        [Fact]
        public void GetPropValueWalksADottedPath()
        {
            Node node = new Node { Child = new Node { Value = 7 } };
            Assert.Equal(7, ReflectionUtils.GetPropValue<int>(node, "Child.Value"));
            // A null step along the path returns null instead of throwing; so does a property that
            // does not exist.
            Assert.Null(ReflectionUtils.GetPropValue(node, "Child.Child.Value"));
            Assert.Null(ReflectionUtils.GetPropValue(node, "Child.Missing"));
        }
    }
}
