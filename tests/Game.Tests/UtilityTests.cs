/*
 * Engine-free tests of small helpers: the BKDR string hash, arc4 encode and decode, the CSV writer
 * that extends its header, and dotrans' copy that skips unchanged files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

public class UtilityTests
{
	[Fact]
	public void StringHashIsBkdrWithSeed131()
	{
		// An empty string hashes to 0. Each character multiplies the running hash by 131 before
		// being added, so "ab" and "ba" differ.
		Assert.Equal(0, StringHash.BKDR(""));
		Assert.Equal('a' * 131 + 'b', StringHash.BKDR("ab"));
		Assert.NotEqual(StringHash.BKDR("ab"), StringHash.BKDR("ba"));
	}

	[Fact]
	public void Arc4DecodeUndoesEncode()
	{
		arc4.Init();
		byte[] plain = Encoding.UTF8.GetBytes("role list request");
		byte[] cipher = new byte[plain.Length + 2];
		// Encode writes at offset 2 of the output, and Decode reads back from that same offset and
		// length to restore the plain bytes.
		arc4.Encode(plain, 0, cipher, 2, (uint)plain.Length);
		Assert.NotEqual(plain, cipher[2..]);
		byte[] back = new byte[plain.Length];
		arc4.Decode(cipher, 2, back, 0, (uint)plain.Length);
		Assert.Equal(plain, back);
	}

	[Fact]
	public void CsvCreaterGrowsTheHeaderAndNumbersRowsAcrossReopening()
	{
		string path = Path.Combine(Directory.CreateTempSubdirectory("csv").FullName, "mem.csv");
		CSVCreater csv = new CSVCreater(path);
		csv.Add(new Dictionary<string, string> { { "Mem", "10" } });
		csv.Add(new Dictionary<string, string> { { "Mem", "12" }, { "Tex", "3" } });
		// A new column extends the header, and rows keep numbering across a fresh writer on the
		// same file. Missing cells are left empty ("3,,4"), and earlier rows are not padded
		// ("1,10").
		new CSVCreater(path).Add(new Dictionary<string, string> { { "Tex", "4" } });
		Assert.Equal("Index,Mem,Tex\n1,10\n2,12,3\n3,,4", File.ReadAllText(path));
		Directory.Delete(Path.GetDirectoryName(path), true);
	}

	[Fact]
	public void TransCopiesEveryFileFirstThenOnlyTheChangedOne()
	{
		string root = Directory.CreateTempSubdirectory("dotrans").FullName;
		string source = Path.Combine(root, "ds");
		Directory.CreateDirectory(Path.Combine(source, "Assets"));
		File.WriteAllText(Path.Combine(source, "Assets", "a.txt"), "a");
		File.WriteAllText(Path.Combine(source, "b.txt"), "b");
		// Doit is non-public, so it is reached through reflection.
		MethodInfo doit = typeof(dotrans).GetMethod("Doit", BindingFlags.NonPublic | BindingFlags.Instance);
		Func<string, string[]> copied = outdir =>
		{
			string[] files = Array.FindAll(Directory.GetFiles(root, "*", SearchOption.AllDirectories), f => f.StartsWith(outdir));
			files = Array.ConvertAll(files, f => f.Substring(f.LastIndexOfAny(new char[] { '/', '\\' }) + 1));
			// Ordinal sorting puts the uppercase "TransTB.bytes" before the lowercase names.
			Array.Sort(files, StringComparer.Ordinal);
			return files;
		};
		doit.Invoke(new dotrans(), new object[] { source, Path.Combine(root, "out1") });
		Assert.Equal(new string[] { "TransTB.bytes", "a.txt", "b.txt" }, copied(Path.Combine(root, "out1")));
		File.WriteAllText(Path.Combine(source, "b.txt"), "bb");
		// A fresh dotrans still skips the unchanged a.txt and copies only the edited b.txt along
		// with TransTB.bytes.
		doit.Invoke(new dotrans(), new object[] { source, Path.Combine(root, "out2") });
		Assert.Equal(new string[] { "TransTB.bytes", "b.txt" }, copied(Path.Combine(root, "out2")));
		Directory.Delete(root, true);
	}
}
