/*
 * Reads an Excel sheet through OLE DB into a DataTable, builds a runtime type with one property
 * per column, and copies each row into an instance of that type held in a list typed to it. That
 * list feeds a FlatDataSource set up as an OLAP cube. Every column gets a two-level hierarchy, and
 * columns whose names contain "Column" also become summed measures. An OlapXAxis bound to the
 * source's column axis, plus a numeric Y axis, go on a chart that is placed in grid1. All of this
 * runs in the constructor after InitializeComponent, which creates grid1; any exception is shown
 * in a message box and the window stays without a chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;

namespace dynamicseries
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            try
            {
                //declare the chart
                XamDataChart chart = new XamDataChart();
                //get the excel file
                string fileName = "SampleData.xls";
                //create connection to read excel
                DataTable table = new DataTable();
                // Convert.ToChar(34) is a double quote, which wraps the Extended Properties value
                // because it holds semicolons of its own; HDR=Yes takes the first sheet row as
                // column names, and those names become property names further down.
                string connectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + fileName + ";Extended Properties="
                + Convert.ToChar(34).ToString() + "Excel 8.0;Imex=2;HDR=Yes;"
                + Convert.ToChar(34).ToString();
                OleDbConnection conn = new OleDbConnection(connectionString);
                OleDbDataAdapter adapter = new OleDbDataAdapter("Select * from [Sheet1$]", conn);
                // Fill opens and closes the closed connection itself, so no explicit Open or Close
                // is needed here.
                adapter.Fill(table);

                //create type that we are going to add to the list
                DynamicTypeBuilder dynamicType = new DynamicTypeBuilder();
                dynamicType.DynamicAssemblyName = "MyAssembly";
                dynamicType.DynamicTypeName = "Cube";

                //creates an referenceable type made of columns
                IList<DynamicTypePropertyInfo> tableProperty = new List<DynamicTypePropertyInfo>();
                foreach (DataColumn column in table.Columns)
                {
                    DynamicTypePropertyInfo newProperty = new DynamicTypePropertyInfo()
                    {
                        PropertyName = column.ColumnName,
                        PropertyType = column.DataType
                    };
                    tableProperty.Add(newProperty);
                }
                //generates the associated IL code
                Type rowType = dynamicType.GenerateType(tableProperty);
                //create the list that will hold the rows
                // The list is built as List of the generated type so its items are strongly typed
                // for the data source.
                Type constructedListType = typeof(List<>).MakeGenericType(rowType);
                // The list is cast to the non-generic IList so rows created as object can be added
                // without knowing the generated type at compile time.
                IList tableList = (IList)Activator.CreateInstance(constructedListType);

                //fill the list
                foreach (DataRow row in table.Rows)
                {
                    object rowItem = Activator.CreateInstance(rowType);
                    foreach (DataColumn column in table.Columns)
                    {
                        // This lookup relies on the generated type having a property named exactly
                        // like each column, as built from tableProperty above.
                        PropertyInfo propertyInfo = rowType.GetProperty(column.ColumnName);
                        // Empty cells arrive as DBNull, which cannot be assigned to a property of
                        // the column's type, so they are skipped and the property keeps its
                        // default value.
                        if (row[column] != System.DBNull.Value)
                        {
                            propertyInfo.SetValue(rowItem, row[column], null);

                        }
                    }
                    tableList.Add(rowItem);
                }
                //fill the data source with the list
                FlatDataSource dataSource = new FlatDataSource();
                dataSource.ItemsSource = tableList;
                dataSource.Cube = DataSourceBase.GenerateInitialCube("Cube");
                dataSource.Columns = DataSourceBase.GenerateInitialItems("[Column]");
                dataSource.Rows = DataSourceBase.GenerateInitialItems("[Row]");
                dataSource.Measures = DataSourceBase.GenerateInitialItems("Value");
                //config the data source

                CubeMetadata cubeMetadata = new CubeMetadata();
                // The metadata object is registered before its DimensionSettings are filled; the
                // loop below adds to the same instance, so those later additions still reach the
                // data source.
                dataSource.CubesSettings.Add(cubeMetadata);

                foreach (DataColumn column in table.Columns)
                {
                    //config the hierarchy
                    HierarchyDescriptor hierarchy = new HierarchyDescriptor()
                    {
                        SourcePropertyName = column.ColumnName
                    };
                    // The first level has only a name, and the second groups by the column's own
                    // values through LevelExpressionPath.
                    HierarchyLevelDescriptor level1 = new HierarchyLevelDescriptor()
                    {
                        LevelName = "All " + column.ColumnName + "(s)"
                    };
                    HierarchyLevelDescriptor level2 = new HierarchyLevelDescriptor()
                    {
                        LevelName = column.ColumnName,
                        LevelExpressionPath = column.ColumnName
                    };
                    hierarchy.LevelDescriptors.Add(level1);
                    hierarchy.LevelDescriptors.Add(level2);
                    dataSource.HierarchyDescriptors.Add(hierarchy);
                    // Contains is case-sensitive: "Column1" and "SubColumn" match, "column1" does
                    // not. A matching column is summed and shown with two decimals, so 1234.5
                    // appears as 1,234.50 under an en-US culture.
                    if (column.ColumnName.Contains("Column"))
                    {
                        //config the dimension
                        DimensionMetadata metadata = new DimensionMetadata()
                        {
                            SourcePropertyName = column.ColumnName,
                            DisplayName = column.ColumnName,
                            DimensionType = DimensionType.Measure,
                            AggregatorType = AggregatorType.Sum,
                            DisplayFormat = "{0:N2}"
                        };
                        cubeMetadata.DimensionSettings.Add(metadata);
                    }
                }
                //create the axes to be visualized
                NumericYAxis yAxis = new NumericYAxis();

                // ColumnAxis takes the categories from the source's Columns axis, and YAxis ties
                // this axis to the numeric one that is added next.
                OlapXAxis xAxis = new OlapXAxis
                {
                    Name = "xAxis",
                    DataSource = dataSource,
                    OlapAxisSource = OlapAxisSource.ColumnAxis,
                    YAxis = yAxis
                };

                chart.Axes.Add(xAxis);
                chart.Axes.Add(yAxis);

                // The chart is added to the visual tree only after its axes are complete, so an
                // earlier exception leaves grid1 unchanged.
                grid1.Children.Add(chart);
            }
            catch (Exception e)
            {
                // Only the message is shown; the exception is not rethrown, so the window still
                // opens.
                MessageBox.Show(e.Message);
            }
        }
    }
}
