/*
 * Checks that XMLStringTable looks up lines by id and index, reports unknown ids, and that after
 * Read(null) it still answers from the table it already has.
 */
using Xunit;

public class StringTableTests : GameTest
{
	[Fact]
	public void Reads_lines_by_id_and_reports_unknown_ids()
	{
		XMLStringTable.Read(Strings("npc"));
		Assert.Equal("Win and the prize is yours.", XMLStringTable.getLine("area3_npc2", 1));
		Assert.Null(XMLStringTable.getID("run1"));
		Assert.Equal("run1 Not Found in XML File.", XMLStringTable.getLine("run1", 0));

		XMLStringTable.Read(null);
		Assert.Equal("Race me!", XMLStringTable.getLine("area3_npc2", 0));
	}
}
