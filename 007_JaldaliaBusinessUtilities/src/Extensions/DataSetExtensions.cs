#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Jaldalia.Business.Utilities.Extensions;
#endregion

namespace Jaldalia.Business.Utilities.Extensions;

public static class DataSetExtensions
{
    /// <summary>
    /// Returns false for a null table as well as an empty one, so callers need not null-check
    /// first.
    /// </summary>
    public static bool HasRowData(this DataTable table)
    {
        return table != null && table.Rows.Count > 0;
    }

    /// <summary>
    ///     Maps a dataset to list of TDest.
    ///     If the target object is not an IEnumerable, it is assumed you want the first row of the datatable index [tabIdx]
    /// </summary>
    public static T Map<T>(this DataSet ds, int tabIdx = 0)
    {
        var destType = typeof(T);

        // DataSet and DataTable targets return before the row check, so they come back even when
        // the table has no rows.
        if (destType == typeof(DataSet))
        {
            // type is dataset, nothing to do, bail
            return (T)Convert.ChangeType(ds, destType);
        }

        if (destType == typeof(DataTable))
        {
            // type is datatable just dump the first table and bail
            return (T)Convert.ChangeType(ds.Tables[0], destType);
        }

        var table = ds.Tables[tabIdx];

        // A null or empty table yields default(T): null for reference types and collections, zero
        // or false for value types.
        if (!table.HasRowData())
        {
            // there is no data, no reason to go any further
            return default;
        }

        // String implements IEnumerable, so string is matched by name in the next condition rather
        // than being excluded by this test.
        var isEnumerable = destType.GetInterfaces()
            .Contains(typeof(IEnumerable));

        // Generic non-enumerables such as int? also land here, so they are read from the first
        // cell instead of being mapped by property.
        if (!isEnumerable && (destType.IsGenericType || destType.IsPrimitive || destType == typeof(decimal) || destType == typeof(DateTime)) ||
            string.Equals(destType.Name, nameof(String), StringComparison.OrdinalIgnoreCase))
        {
            // we have a non-IEnumerable: we assume the programmer wants the first element of the first row cast as their object
            //this happens when map is called with a basic type like string, int etc
            return table.Rows[0][0].CastTo<T>(default);
        }

        //see if DataSet headers names match the class prop name
        var datasetColumns = table.Columns.Cast<DataColumn>()
            .Select(s => s.ColumnName)
            .ToList();

        if (!isEnumerable)
        {
            // if it's not an enumerable we're assuming the programmer called the method: Mapper.Map<Dept>(data);
            // that means caller just wants first dept not a list of dept
            var targetObjectPropNames = destType.GetMembers()
                .Where(s => s.MemberType == MemberTypes.Property)
                .Select(s => s.Name)
                .ToList();

            // Columns are matched to property names ignoring case, and columns with no matching
            // property are dropped.
            var columnsFromDataSetAndTargetProps = datasetColumns.Select(s => new
                {
                    DbColumn = s,
                    ObjectProperty = targetObjectPropNames.FirstOrDefault(f => f.Equals(s, StringComparison.OrdinalIgnoreCase))
                })
                .Where(s => s.ObjectProperty.HasContent())
                .ToList();

            if (!columnsFromDataSetAndTargetProps.Any())
            {
                return default; // no match on headers, nothing to do
            }

            var row = table.Rows[0];
            // The target needs a public parameterless constructor, or Activator throws
            // MissingMethodException.
            var returnObject = (T)Activator.CreateInstance(destType, false);
            foreach (var columnChoice in columnsFromDataSetAndTargetProps)
            {
                var value = row[columnChoice.DbColumn];

                // DBNull cells are skipped, so the property keeps whatever value the constructor
                // gave it.
                if (value is DBNull || columnChoice.ObjectProperty == null)
                {
                    continue;
                }

                // SetValue does no conversion: the column's CLR type must be assignable to the
                // property, e.g. an Int64 column into an int property throws ArgumentException.
                destType.GetProperty(columnChoice.ObjectProperty)?.SetValue(returnObject, value, null);
            }

            returnObject?.ExecuteIfHasMethod("SetState", null);
            return returnObject; // notice that nullables on dbvalues are skipped
        }

        // Only single-argument collections such as List<T> are handled; Dictionary<TKey,TValue> is
        // rejected here.
        if (destType.GetGenericArguments()
            .Length > 1)
        {
            throw new ApplicationException("Unable to map object of IEnumerable with multiple arguments");
        }


        var rowCount = table.Rows.Count;
        var returnObject2 = (T)Activator.CreateInstance(destType, false);
        foreach (var argType in destType.GetGenericArguments())
        {
            var underlyingType = argType;
            // Nullable element types are unwrapped so conversion and property lookup use the
            // underlying type, e.g. int? becomes int.
            if (underlyingType.IsGenericType && underlyingType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                underlyingType = new NullableConverter(underlyingType).UnderlyingType;
            }

            // Primitive and string elements take only the first column of each row.
            var isPrimitive = underlyingType.IsPrimitive ||
                              string.Equals(underlyingType.Name, nameof(String), StringComparison.OrdinalIgnoreCase);

            var arrayObjectList = Array.CreateInstance(argType, rowCount);

            var targetObjectPropNames = underlyingType.GetMembers()
                .Where(s => s.MemberType == MemberTypes.Property)
                .Select(s => s.Name)
                .ToList();

            var columnsFromDataSetAndTargetProps = datasetColumns.Select(s => new
                {
                    DbColumn = s,
                    ObjectProperty = targetObjectPropNames.FirstOrDefault(f => f.Equals(s, StringComparison.OrdinalIgnoreCase))
                })
                .Where(s => s.ObjectProperty.HasContent())
                .ToList();

            for (var i = 0; i < rowCount; i++)
            {
                var row = table.Rows[i];

                object objectValue;

                if (isPrimitive)
                {
                    // DBNull becomes null only when the element can hold null; for a plain value
                    // type Convert.ChangeType on DBNull throws InvalidCastException.
                    objectValue = row[0] is DBNull && (argType != underlyingType || !argType.IsValueType)
                        ? null
                        : Convert.ChangeType(row[0], underlyingType);
                }
                else
                {
                    // No matching columns makes the whole result default (null), not an empty
                    // collection.
                    if (!columnsFromDataSetAndTargetProps.Any())
                    {
                        return default; // no match on headers, nothing to do
                    }

                    objectValue = Activator.CreateInstance(underlyingType, false);

                    foreach (var columnChoice in columnsFromDataSetAndTargetProps)
                    {
                        var value = row[columnChoice.DbColumn];

                        if (value is DBNull || columnChoice.ObjectProperty == null)
                        {
                            continue;
                        }

                        underlyingType.GetProperty(columnChoice.ObjectProperty)?.SetValue(objectValue, value, null);
                    }
                }

                objectValue?.ExecuteIfHasMethod("SetState", null);

                arrayObjectList.SetValue(objectValue, i);
            }


            // AddRange takes the whole array in one call; otherwise each element goes through Add.
            // With neither method, the collection comes back empty.
            var addRangeMethod = destType.GetMethod("AddRange");
            var addMethodObj = destType.GetMethod("Add");

            if (addRangeMethod != null)
            {
                addRangeMethod.Invoke(returnObject2, new object[]
                {
                    arrayObjectList
                });
            }
            else if (addMethodObj != null)
            {
                foreach (var entry in arrayObjectList)
                {
                    addMethodObj.Invoke(returnObject2, new [] { entry });
                }
            }
        }

        return returnObject2;
    }

    public static bool HasRowData(this DataSet data)
    {
        // Only the first table is checked.
        return data.HasTable() && data.Tables[0].HasRowData();
    }

    public static bool HasTable(this DataSet data)
    {
        return data.HasMinTableCount(1);
    }

    public static bool HasMinTableCount(this DataSet data, int countMin)
    {
        // A null DataSet gives false.
        return data != null && data.Tables.Count >= countMin;
    }
}
