/*
 * Tests Converter.To, which turns values into a target type and falls back to defaults; the
 * name-keyed DataLinkCollection; and Config.Configure loading the application's connection
 * strings. The assembly attribute turns off parallel runs across the whole test assembly, so tests
 * that share static state, such as Config and the dialog registries, run one at a time.
 */
using System;
using GALRALIX.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALRALIX.Tests
{
	public class ConverterTests
	{
		[Fact]
		public void ToConvertsTextToTheTargetType()
		{
			Assert.Equal(42, Converter.To<int>("42"));
			Assert.Equal(2.5m, Converter.To<decimal>(2.5));
			Assert.True(Converter.To<bool>("True"));
			Assert.Equal(new DateTime(2024, 3, 1), Converter.To<DateTime>("2024-03-01"));
			Assert.Equal("x", Converter.To<string>('x'));
		}

		[Fact]
		public void ToGivesTheDefaultForNullDbNullAndUnparsableInput()
		{
			Assert.Equal(0, Converter.To<int>("abc"));
			Assert.Equal(0, Converter.To<int>(DBNull.Value));
			Assert.Equal(0L, Converter.To<long>(null));
			Assert.False(Converter.To<bool>("yes"));
			Assert.Equal(default(DateTime), Converter.To<DateTime>("not a date"));
			Assert.Null(Converter.To<string>(""));
			// 256 overflows a byte and yields 0 rather than throwing, and an empty string becomes
			// null.
			Assert.Equal(0, Converter.To<byte>("256"));
		}

		[Fact]
		public void ToHandsBackByteArraysAndNullableValues()
		{
			byte[] data = { 1, 2, 3 };
			Assert.Same(data, Converter.To<byte[]>(data));
			Assert.Equal(1.5, Converter.To<double?>("1.5"));
			Assert.Equal(new DateTime(2024, 3, 1), Converter.To<DateTime?>("2024-03-01"));
			Assert.Equal(5, Converter.To<object>(5));
			Assert.Equal("abc", Converter.To<object>("abc"));
		}

		[Fact]
		public void ToObjectTurnsNullIntoDbNull()
		{
			// The untyped overload maps null to DBNull.Value and passes other values through.
			Assert.Same(DBNull.Value, Converter.To(null));
			Assert.Equal("a", Converter.To("a"));
		}
	}

	public class DataLinkTests
	{
		private static DataLink Link(string name, string connectionString)
		{
			DataLink dataLink = new DataLink();
			dataLink.Name = name;
			dataLink.ConnectionString = connectionString;
			return dataLink;
		}

		[Fact]
		public void AddReplacesALinkOfTheSameNameIgnoringCase()
		{
			DataLinkCollection links = new DataLinkCollection();
			links.Add(Link("Main", "a"));
			links.Add(Link("Other", "b"));
			// Adding MAIN removes Main and appends the new link, so it ends at index 1 instead of
			// taking Main's place.
			links.Add(Link("MAIN", "c"));

			Assert.Equal(2, links.Count);
			Assert.Equal("c", links["main"].ConnectionString);
			Assert.Equal("Other", links[0].Name);
			Assert.Equal("MAIN", links[1].Name);
		}

		[Fact]
		public void RemoveAndLookUpByIndexOrName()
		{
			DataLinkCollection links = new DataLinkCollection();
			links.Add(Link("Main", "a"));
			links.Remove("main");

			Assert.Equal(0, links.Count);
			// Out-of-range indexes give null, but an unknown name throws, with the name
			// upper-cased in the message.
			Assert.Null(links[0]);
			Assert.Null(links[-1]);
			Exception error = Assert.Throws<Exception>(() => links["Main"]);
			Assert.Contains("MAIN", error.Message);
		}

		[Fact]
		public void ConfigureLoadsTheConnectionStringsOfTheApplication()
		{
			Config.Configure();
			// A second Configure still leaves two links, not four, so repeated calls do not
			// duplicate entries.
			Config.Configure();

			Assert.Equal(2, Config.DataLinks.Count);
			Assert.Equal("System.Data.SqlClient", Config.DataLinks["main"].Provider);
			Assert.Equal("Data Source=localhost;Initial Catalog=Main", Config.DataLinks["Main"].ConnectionString);
			Assert.Equal("Mono.Data.Sqlite", Config.DataLinks["Log"].Provider);
		}
	}
}
