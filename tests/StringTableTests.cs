using Xunit;

public class StringTableTests : GameTest
{
	[Fact]
	public void Reads_lines_by_id_and_reports_unknown_ids()
	{
		XMLStringTable.Read(Table(("run1", new[] { "Run fast", "Jump logs" }), ("name", new[] { "Izzy" })));
		Assert.Equal("Jump logs", XMLStringTable.getLine("run1", 1));
		Assert.Equal("Izzy", XMLStringTable.getID("name").line[0]);
		Assert.Null(XMLStringTable.getID("swim1"));
		Assert.Equal("swim1 Not Found in XML File.", XMLStringTable.getLine("swim1", 0));

		XMLStringTable.Read(null);
		Assert.Equal("Run fast", XMLStringTable.getLine("run1", 0));
	}
}
