using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;
using Xunit;

namespace TaskMerlin.Tests
{
	public class EngineTests
	{
		[Fact]
		public void ItemColumnOfAnyViewMapsToTheAskedView()
		{
			// The item field rows are seeded three times per column (self, parent +1000, owner +2000).
			ItemColumn owner = ItemColumns.OwnerItem(ItemColumn.ItemTypeName);
			Assert.Equal(ItemColumns.Parent(ItemColumn.ItemTypeName), ItemColumns.ItemColumn(ItemColumnMode.Parent, owner));
			Assert.Equal(ItemColumn.ItemTypeName, ItemColumns.ItemColumn(ItemColumnMode.Self, owner));
			Assert.Throws<System.Exception>(() => ItemColumns.Name((ItemColumn)500));
		}

		[Fact]
		public void TreeTokensSplitAtTopLevelCommasOnly()
		{
			// Attribute and filter views are stored as trees such as "+3(1,2),+5".
			string tree = "+3(1,2,-,4),+5,+2(8(+1),+2)";
			Assert.Equal("+3(1,2,-,4)", TreeParser.GetToken(tree));
			Assert.Equal("+5,+2(8(+1),+2)", TreeParser.StripToken(tree));
			Assert.Equal("1,2,-,4", TreeParser.GetChildTokens(TreeParser.GetToken(tree)));
			Assert.Equal("3", TreeParser.GetCategoryID("+3(1,2)", true));
		}
	}
}
