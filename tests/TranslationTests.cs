/*
 * Checks the translation helpers for column styles. These cover turning shown text back into
 * stored values and key lookup in KeyValuePairCollection. They also cover KeyValuePair conversion
 * to and from text and designer code, and the collection editor's refusal of duplicate keys.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Tormevo.DataGridColumnGost;
using Tormevo.DataGridGost;
using Tormevo.DataGridSearchGost;
using Xunit;

namespace Tormevo.Tests
{
	public class TranslationTests
	{
		[Fact]
		public void GetTransferredTurnsTextsBackIntoValues()
		{
			DataGridBoolTextColumn boolColumn = new DataGridBoolTextColumn();
			boolColumn.TrueText = "Yes";
			boolColumn.FalseText = "No";
			DataGridIntTextColumn intColumn = new DataGridIntTextColumn();
			intColumn.IntTextList = new string[] { "Low", "High" };
			Assert.Equal(true, Transferred.GetTransferred(boolColumn, "Yes"));
			Assert.Equal(false, Transferred.GetTransferred(boolColumn, "No"));
			// "High" is at index 1 of IntTextList, so it turns back into 1. A style without a text
			// mapping gives null, and an int column with no list gives no int.
			Assert.Equal(1, Transferred.GetTransferred(intColumn, "High"));
			Assert.Null(Transferred.GetTransferred(new DataGridColorTextColumn(), "Yes"));
			Assert.IsNotType<int>(Transferred.GetTransferred(new DataGridIntTextColumn(), "High"));
		}

		[Fact]
		public void KeyValuePairCollectionGetValueComparesTrimmedKeys()
		{
			KeyValuePairCollection pairs = new KeyValuePairCollection();
			pairs.Add(new KeyValuePair());
			pairs.Add(new KeyValuePair(" A ", "Alpha"));
			// The empty pair sits before " A ", and "A" still matches because keys are compared
			// trimmed.
			Assert.Equal("Alpha", pairs.GetValue("A"));
			Assert.Null(pairs.GetValue("B"));
		}

		[Fact]
		public void KeyValuePairConverterIsFoundThroughTypeDescriptor()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(KeyValuePair));
			Assert.IsType<KeyValuePairConverter>(converter);
			KeyValuePair pair = (KeyValuePair)converter.ConvertFromString("A,Alpha");
			Assert.Equal("A", pair.Key);
			Assert.Equal("Alpha", pair.Value);
			Assert.Equal("A,Alpha", converter.ConvertToString(pair));
			// Only the first comma splits the text, so a value may contain commas. Text with no
			// comma throws.
			Assert.Equal("Yes, paid", ((KeyValuePair)converter.ConvertFromString("A,Yes, paid")).Value);
			Assert.Throws<ArgumentException>(() => converter.ConvertFromString("A"));
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(pair, typeof(InstanceDescriptor));
			Assert.Equal("Alpha", ((KeyValuePair)descriptor.Invoke()).Value);
		}

		[Fact]
		public void KeyValuePairCollectionEditorRefusesADuplicateKey()
		{
			KeyValuePairCollectionEditor editor = new KeyValuePairCollectionEditor(typeof(KeyValuePairCollection));
			KeyValuePair alpha = new KeyValuePair("A", "Alpha");
			KeyValuePair beta = new KeyValuePair("B", "Beta");
			object[] items = new object[] { alpha, beta, new KeyValuePair() };
			// SetItems runs twice with the same items, yet KeyChanged ends with one subscriber. "
			// A" trims to an existing key, so it is refused and beta keeps "C".
			DataListControlTests.Call(editor, "SetItems", new KeyValuePairCollection(), items);
			DataListControlTests.Call(editor, "SetItems", new KeyValuePairCollection(), items);
			beta.Key = "C";
			Assert.Throws<ArgumentException>(() => beta.Key = " A");
			Assert.Equal("C", beta.Key);
			FieldInfo keyChanged = typeof(KeyValuePair).GetField("KeyChanged", BindingFlags.Instance | BindingFlags.NonPublic);
			Assert.Single(((Delegate)keyChanged.GetValue(beta)).GetInvocationList());
		}
	}
}
