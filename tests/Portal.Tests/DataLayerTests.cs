using System;
using System.Data;
using System.Linq;
using Portal.BusinessComponent.Entities;
using Portal.DataComponent;
using Portal.DataComponent.Bases;
using Xunit;

namespace Portal.Tests
{
	public class DataLayerTests
	{
		private static DataTableReader StoreRows(int count)
		{
			DataTable table = new DataTable();
			table.Columns.Add("BusinessObjectId", typeof(Guid));
			table.Columns.Add("BusinessObjectSerializedData", typeof(string));
			table.Columns.Add("BusinessObjectType", typeof(int));
			for (int i = 0; i < count; i++)
				table.Rows.Add(Guid.NewGuid(), "<Row" + i + " />", i);
			return table.CreateDataReader();
		}

		[Fact]
		public void FillSkipsStartRowsReadsAtMostPageLengthAndKeepsTheList()
		{
			TList<PortalBusinessObjectsStore> rows = new TList<PortalBusinessObjectsStore> { new PortalBusinessObjectsStore() };
			PortalBusinessObjectsStoreProviderBaseCore.Fill(StoreRows(5), rows, 2, 2);
			Assert.Equal(new[] { 0, 2, 3 }, rows.Select(r => r.BusinessObjectType));
			Assert.Equal(EntityState.Unchanged, rows[1].EntityState);
			Assert.Equal(rows[1].BusinessObjectId, rows[1].OriginalBusinessObjectId);

			PortalBusinessObjectsStoreProviderBaseCore.Fill(StoreRows(3), rows, 5, int.MaxValue);
			Assert.Equal(3, rows.Count);
		}

		[Fact]
		public void EntityStateFollowsLoadsAndChanges()
		{
			PortalBusinessObjectDetails detail = new PortalBusinessObjectDetails();
			Assert.Equal(EntityState.Added, detail.EntityState);
			Assert.False(detail.IsValid);
			Assert.Contains("BusinessObjectPropertyValue", detail.Error);

			detail.SuppressEntityEvents = true;
			detail.BusinessObjectPropertyName = "Title";
			detail.BusinessObjectPropertyValue = "C#";
			detail.AcceptChanges();
			detail.SuppressEntityEvents = false;
			Assert.True(detail.IsValid);
			Assert.Equal(EntityState.Unchanged, detail.EntityState);
			detail.BusinessObjectPropertyValue = "SQL";
			Assert.Equal(EntityState.Changed, detail.EntityState);
		}

		[Fact]
		public void ParameterBuilderJoinsConditionsAndSendsValuesAsParameters()
		{
			PortalBusinessObjectDetailsParameterBuilder all = new PortalBusinessObjectDetailsParameterBuilder();
			all.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectPropertyName, "Title");
			all.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectType, "5");
			SqlFilterParameterCollection parameters = all.GetParameters();
			Assert.Equal("BusinessObjectPropertyName = @Param0 AND BusinessObjectType = @Param1", parameters.FilterExpression);
			Assert.Equal(new object[] { "Title", 5 }, parameters.Select(p => p.GetValue()));
			Assert.Equal(new[] { DbType.String, DbType.Int32 }, parameters.Select(p => p.DbType));

			PortalBusinessObjectDetailsParameterBuilder any = new PortalBusinessObjectDetailsParameterBuilder(true, false);
			any.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectPropertyValue, "c#");
			any.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectsDetailsId, "7");
			Assert.Equal("UPPER(BusinessObjectPropertyValue) = UPPER(@Param0) OR BusinessObjectsDetailsId = @Param1", any.GetParameters().FilterExpression);
		}
	}
}
