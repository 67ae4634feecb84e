using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ElnoVan.Common
{
    /// <summary>
    /// Class to assert Arguments
    /// </summary>
    public static class Argument
    {
        #region Checkers

        /// <summary>
        /// Throw exception when condition is false
        /// </summary>
        /// <param name="condition">condition to throw</param>
        /// <param name="errorMessage">the errormessage of exception to generate</param>
        public static void Assert(bool condition, string errorMessage)
        {
            // An empty or null message is rejected first, so this throws even when the condition
            // holds.
            CheckIfNullOrEmpty(errorMessage, "errorMessage");
            if(!condition)
                throw new ArgumentException(errorMessage);
        }

        /// <summary>
        /// Throw exception when the array has no items
        /// </summary>
        /// <param name="obj">array to check</param>
        /// <param name="variableName">name of the variable</param>
        public static void CheckIfHasItems(Array obj, string variableName)
        {
            // variableName is checked before obj, so a null name is reported even when obj is
            // valid.
            if(variableName == null)
                throw new ArgumentNullException("variableName");
            // A null obj is reported under the fixed name "obj", not under variableName.
            CheckIfNull(obj, "obj");
            if(!HasItems(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("Array '{0}' should have items", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the collection has no items
        /// </summary>
        /// <param name="obj">collection to check</param>
        /// <param name="variableName">name of the variable</param>
        public static void CheckIfHasItems(ICollection obj, string variableName)
        {
            if(variableName == null)
                throw new ArgumentNullException("variableName");
            CheckIfNull(obj, "obj");
            if(!HasItems(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("Collection '{0}' should have items", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the datatable has no rows
        /// </summary>
        /// <param name="obj">datatable to check</param>
        /// <param name="variableName">name of the variable</param>
        public static void CheckIfHasItems(DataTable obj, string variableName)
        {
            if(variableName == null)
                throw new ArgumentNullException("variableName");
            CheckIfNull(obj, "obj");
            if(!HasItems(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("Datatable '{0}' should have items", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the type type doesn't implements the interface type
        /// </summary>
        /// <param name="type">instance's type</param>
        /// <param name="interfaceType">interface type to be implemented by type</param>
        public static void CheckIfImplements(Type type, Type interfaceType)
        {
            // interfaceType is checked first, so when both arguments are null, the error names
            // interfaceType.
            CheckIfNull(interfaceType, "interfaceType");
            CheckIfNull(type, "type");
            if(!Implements(type, interfaceType))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should implements '{1}'", new string[] { type.Name, interfaceType.Name });
        }

        /// <summary>
        /// Throw exception when the object's type doesn't implements the interface type
        /// </summary>
        /// <param name="obj">instance to compare</param>
        /// <param name="interfaceType">interface type to be implemented by instance</param>
        public static void CheckIfImplements(object obj, Type interfaceType)
        {
            CheckIfNull(interfaceType, "interfaceType");
            CheckIfNull(obj, "obj");
            // Only the runtime type of obj is tested; the declared type of the caller's variable
            // plays no part.
            if(!Implements(obj.GetType(), interfaceType))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should implements '{1}'", new string[] { obj.GetType().Name, interfaceType.Name });
        }

        /// <summary>
        /// Throw exception when the object's type doesn't implements the interface type
        /// </summary>
        /// <param name="obj">instance to compare</param>
        /// <param name="baseType">Type to inherit from</param>
        /// <param name="variableName">Variable name of the instance</param>
        public static void CheckIfInherits(object obj, Type baseType, string variableName)
        {
            // baseType and obj are checked before variableName, so an empty name is reported only
            // after both are present.
            CheckIfNull(baseType, "baseType");
            CheckIfNull(obj, "obj");
            CheckIfNullOrEmpty(variableName, "variableName");
            if(!Inherits(obj.GetType(), baseType))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should inherit from type '{1}'", new string[] { variableName, baseType.Name });
        }
        
        /// <summary>
        /// Throw exception when the type doesn't inherit from baseType
        /// </summary>
        /// <param name="type">instance's type</param>
        /// <param name="baseType">Type to inherit from</param>
        public static void CheckIfInherits(Type type, Type baseType)
        {
            CheckIfNull(baseType, "baseType");
            CheckIfNull(type, "type");
            // Inherits matches by FullName and counts the type itself, so passing the same type
            // twice does not throw.
            if (!Inherits(type, baseType))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should inherit from type '{1}'", new string[] { type.Name, baseType.Name });
        }

        /// <summary>
        /// Throw exception when the type is not an interface
        /// </summary>
        /// <param name="interfaceType">type to check</param>
        public static void CheckIfInterface(Type interfaceType)
        {
            CheckIfNull(interfaceType, "interfaceType");
            if(!IsInterface(interfaceType))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be an interface", new string[] { interfaceType.Name });
        }

        /// <summary>
        /// Throw exception when the instance is null
        /// </summary>
        /// <param name="obj">instance to check</param>
        /// <param name="variableName">name of the instance to check</param>
        public static void CheckIfNull(object obj, string variableName)
        {
            // A null variableName throws even when obj is not null.
            if(variableName == null)
                throw new ArgumentNullException("variableName");
            if(IsNull(obj))
                throw new ArgumentNullException(variableName);
        }

        /// <summary>
        /// Throw exception when the string is null or empty
        /// </summary>
        /// <param name="obj">string instance to check</param>
        /// <param name="variableName">name of the string variable</param>
        public static void CheckIfNullOrEmpty(string obj, string variableName)
        {
            if(variableName == null)
                throw new ArgumentNullException("variableName");
            // An empty string also throws ArgumentNullException rather than ArgumentException, so
            // callers catching ArgumentNullException see both cases.
            if(IsNullOrEmpty(obj))
                throw new ArgumentNullException(variableName);
        }

        /// <summary>
        /// Throw exception when the value is not positive
        /// </summary>
        /// <param name="obj">value to check</param>
        /// <param name="variableName">name of value to check</param>
        public static void CheckIfPositive(int obj, string variableName)
        {
            // Zero fails; only values above zero pass.
            CheckIfNullOrEmpty(variableName, "variableName");
            if (!IsPositive(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be positive", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the value is not positive
        /// </summary>
        /// <param name="obj">value to check</param>
        /// <param name="variableName">name of value to check</param>
        public static void CheckIfPositive(double obj, string variableName)
        {
            // NaN fails, because every comparison with NaN is false.
            CheckIfNullOrEmpty(variableName, "variableName");
            if (!IsPositive(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be positive", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the value is not positive
        /// </summary>
        /// <param name="obj">value to check</param>
        /// <param name="variableName">name of value to check</param>
        public static void CheckIfPositive(long obj, string variableName)
        {
            CheckIfNullOrEmpty(variableName, "variableName");
            if (!IsPositive(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be positive", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the value is not positive or equals to zero
        /// </summary>
        /// <param name="obj">value to check</param>
        /// <param name="variableName">name of value to check</param>
        public static void CheckIfPositiveOrNull(int obj, string variableName)
        {
            // Zero passes; any negative value fails.
            CheckIfNullOrEmpty(variableName, "variableName");
            if (!IsPositiveOrNull(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be positive or equals to zero", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the value is not positive or equals to zero
        /// </summary>
        /// <param name="obj">value to check</param>
        /// <param name="variableName">name of value to check</param>
        public static void CheckIfPositiveOrNull(double obj, string variableName)
        {
            CheckIfNullOrEmpty(variableName, "variableName");
            // NaN fails here too, because NaN >= 0 is false.
            if (!IsPositiveOrNull(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be positive or equals to zero", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the value is not positive or equals to zero
        /// </summary>
        /// <param name="obj">value to check</param>
        /// <param name="variableName">name of value to check</param>
        public static void CheckIfPositiveOrNull(long obj, string variableName)
        {
            CheckIfNullOrEmpty(variableName, "variableName");
            if (!IsPositiveOrNull(obj))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' should be positive or equals to zero", new string[] { variableName });
        }

        /// <summary>
        /// Throw exception when the object's type doesn't match expectedType
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <param name="expectedType">type to match with the object's type</param>
        /// <param name="variableName">object's variable name</param>
        public static void CheckIfRightType(object obj, Type expectedType, string variableName)
        {
            // obj, expectedType and variableName are checked in that order before the type test.
            CheckIfNull(obj, "obj");
            CheckIfNull(expectedType, "expectedType");
            CheckIfNullOrEmpty(variableName, "variableName");
            // IsType uses IsAssignableFrom, so subclasses and implementing types pass, not only an
            // exact match.
            if (!IsType(obj, expectedType))
                throw ExceptionBuilder.CreateAndFormat<ArgumentException>("'{0}' doesn't have the correct type. It should be of type '{1}'.", new string[] { variableName, expectedType.Name });
        }

        #endregion
        
        #region Helpers

        /// <summary>
        /// Checks the if the array contains the expected value
        /// </summary>
        /// <typeparam name="T">Array type</typeparam>
        /// <param name="item">Item to find in the collection</param>
        /// <param name="array">The collection</param>
        /// <returns>True if the array contains the item, false otherwise</returns>
        public static bool Contains<T>(T item, Array array)
        {
            // A null array never matches, and neither do null elements, so Contains(null, array)
            // is always false.
            if (IsNotNull(array))
            {
                // Each element is cast to T during the loop, so an element of an incompatible type
                // throws InvalidCastException instead of being skipped.
                foreach (T currentItem in array)
                {
                    if (IsNotNull(currentItem) && currentItem.Equals(item))
                        return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Find the generic type of the type argument that implements or inherits from expectedType.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="expectedType">The expected type.</param>
        /// <returns>The type of the generic argument, null if the type is not found</returns>
        public static Type FindGenericTypeArgument(Type type, Type expectedType)
        {
            // Both arguments are rechecked on every recursive step.
            CheckIfNull(type, "type");
            CheckIfNull(expectedType, "expectedType");

            // The recursion walks BaseType up to object. A type whose chain ends in null instead,
            // such as an interface, returns null once no base type is left.
            if (type == typeof(object)) // Interface implementation and inheritance stops here
                return null;

            // Type arguments are tried in declaration order and the first match wins. For example,
            // a class deriving from List<MemoryStream> with expectedType Stream finds nothing on
            // itself, then returns MemoryStream from its base.
            if (type.IsGenericType || type.IsGenericTypeDefinition) // it is generic, let's check the type argument
            {
                var list = GetGenericTypeArgument(type); // retrieve the generic arguments
                if (list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        if (expectedType.IsInterface && Implements(item, expectedType))
                            return item; // we have a winner, interface is implemented by the generic type argument
                        if (!expectedType.IsInterface && Inherits(item, expectedType))
                            return item; // we have a winner, type inherits from expectedType
                    }
                }
            }
            if (IsNull(type.BaseType))
                return null;
            return FindGenericTypeArgument(type.BaseType, expectedType); // continue to the base type
        }

        /// <summary>
        /// Retrieves the type of the element contained in the instance of the specified IList type
        /// </summary>
        /// <param name="type">The IList type you want to know the element type.</param>
        /// <returns>The type of the element stored in the list</returns>
        public static Type GetGenericListArgument(Type type)
        {
            // Only the count of generic arguments is checked, not IList. Any single-argument
            // generic type, such as Nullable<int>, returns its argument.
            if (!type.IsGenericType)
                return null;

            Type item;
            Type[] arguments = type.GetGenericArguments();
            // Types with two or more arguments return null.
            if (arguments.Length == 1)
            {
                item = arguments[0]; // single generic list ex: List<T>, IList<T>
            }
            else
            {
                item = null; // probably a dictionary ex: Dictionary<TKey, TValue>, IDictionary<TKey, TValue>
            }
            return item;
        }

        /// <summary>
        /// Retrieves the type of elements contained in the list.
        /// </summary>
        /// <param name="list">The generic list you want to know the type of elements.</param>
        /// <returns>The type of the generic list elements</returns>
        public static Type GetGenericListArgument(IList list)
        {
            if (IsNull(list))
                return null;
            return GetGenericListArgument(list.GetType());
        }

        /// <summary>
        /// Returns all the generic argument type of the type passed in parameter.
        /// </summary>
        /// <param name="type">The type</param>
        /// <returns>A list of all the generic arguments types</returns>
        public static List<Type> GetGenericTypeArgument(Type type)
        {
            // Returns null, not an empty list, for null or non-generic types.
            if (IsNull(type) || !type.IsGenericType)
                return null;
            var list = new List<Type>();
            Array.ForEach(type.GetGenericArguments(), list.Add);
            return list;
        }

        /// <summary>
        /// Gets the value of a row.
        /// </summary>
        /// <typeparam name="T">type of the row to retrieved</typeparam>
        /// <param name="row">The row instance</param>
        /// <param name="columnName">Name of the column to retrieve the value</param>
        /// <returns>The value of the column, if the column doesn't exists or contains a DBNull object, return the default value of T</returns>
        public static T GetRowValue<T>(DataRow row, string columnName)
        {
            CheckIfNull(row, "row");
            CheckIfNullOrEmpty(columnName, "columnName");

            // A missing column returns default(T) instead of throwing.
            if (IsNotNull(row.Table) && !row.Table.Columns.Contains(columnName))
                return default(T);
            if (IsDBNull(row[columnName]))
                return default(T);

            var result = default(T);
            // String cells are parsed only when T is bool, int or double. int and double use the
            // current culture. For example, "42" with T = int gives 42.
            if (Inherits(row[columnName], typeof (string)) && typeof (T) != typeof (string))
            {
                object convertedValue = null;
                if (typeof(T) == typeof(bool))
                    convertedValue = Boolean.Parse((string)row[columnName]);
                if (typeof(T) == typeof(int))
                    convertedValue = Int32.Parse((string)row[columnName]);
                if (typeof(T) == typeof(double))
                    convertedValue = Double.Parse((string)row[columnName]);
                // For any other T, convertedValue stays null: reference types get null, and value
                // types throw on unboxing.
                result = (T)convertedValue;
            }
            else
                result = (T)row[columnName];
            
            return result;
        }

        /// <summary>
        /// Gets the value of a row.
        /// </summary>
        /// <typeparam name="T">type of the row to retrieved</typeparam>
        /// <param name="row">The row instance</param>
        /// <param name="columnName">Name of the column to retrieve the value</param>
        /// <returns>The value of the column, if the column doesn't exists or contains a DBNull object, return the default value of T</returns>
        public static T GetRowValue<T>(DataRowView row, string columnName)
        {
            // A missing column returns default(T) instead of throwing.
            CheckIfNull(row, "row");
            CheckIfNullOrEmpty(columnName, "columnName");
            if (IsNotNull(row.Row) && IsNotNull(row.Row.Table) && !row.Row.Table.Columns.Contains(columnName))
                return default(T);
            if (IsDBNull(row[columnName]))
                return default(T);

            var result = default(T);
            if (Inherits(row[columnName], typeof(string)) && typeof(T) != typeof(string))
            {
                object convertedValue = null;
                if (typeof(T) == typeof(bool))
                    convertedValue = Boolean.Parse((string)row[columnName]);
                if (typeof(T) == typeof(int))
                    convertedValue = Int32.Parse((string)row[columnName]);
                if (typeof(T) == typeof(double))
                    convertedValue = Double.Parse((string)row[columnName]);
                result = (T)convertedValue;
            }
            else
                result = (T)row[columnName];

            return result;
        }

        /// <summary>
        /// Determines whether the specified array has items.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>
        /// 	<c>true</c> if the specified array has items; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasItems(Array array)
        {
            // A null array counts as having no items; it does not throw.
            return IsNotNull(array) && array.Length > 0;
        }

        /// <summary>
        /// Determines whether the specified collection it has items.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>
        /// 	<c>true</c> if the specified collection has items; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasItems(ICollection collection)
        {
            return IsNotNull(collection) && collection.Count > 0;
        }

        /// <summary>
        /// Determines whether the specified data table it has items.
        /// </summary>
        /// <param name="table">The data table.</param>
        /// <returns>
        /// 	<c>true</c> if the specified data table has items; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasItems(DataTable table)
        {
            return IsNotNull(table) && table.Rows.Count > 0;
        }

        /// <summary>
        /// Verifies if the type implements the interface
        /// </summary>
        /// <param name="type">the type to verify</param>
        /// <param name="interfaceType">the interface to find</param>
        /// <returns>True if the type implements the interface type, false otherwise</returns>
        public static bool Implements(Type type, Type interfaceType)
        {
            // Null for either argument returns false; it does not throw.
            if (IsNull(type) | IsNull(interfaceType))
                return false;

            // Generic interfaces must match by full name, including type arguments. List<int>
            // matches IList<int>, but not the open IList<>.
            if (interfaceType.IsGenericType)
            {
                foreach (var item in type.GetInterfaces())
                {
                    if (item.FullName == interfaceType.FullName)
                        return true;
                }
                return false;
            }
            // Non-generic interfaces match by simple name, ignoring case, so an interface with the
            // same name from another namespace also matches.
            if (type.GetInterface(interfaceType.Name, true) != null)
                return true;
            return false;
        }

        /// <summary>
        /// Verify if the object's type implements the interface
        /// </summary>
        /// <param name="obj">instance of the class</param>
        /// <param name="interfaceType">the interface to find</param>
        /// <returns>True if the type from the object implement the interface, false otherwise</returns>
        public static bool Implements(object obj, Type interfaceType)
        {
            if (IsNull(obj) | IsNull(interfaceType))
                return false;
            return Implements(obj.GetType(), interfaceType);
        }

        /// <summary>
        /// Verifies if the type inherits from the base type
        /// </summary>
        /// <param name="type">neq class to be verfied</param>
        /// <param name="baseType">the basetype class reference.</param>
        /// <returns>True if type inherits from baseType, false otherwise</returns>
        /// <remarks>Call this method with typeof(T).IsSubclassOf(typeof(TBase)) </remarks>
        public static bool Inherits(Type type, Type baseType)
        {
            // Types match by FullName, so a type counts as inheriting from itself.
            if (IsNull(type) | IsNull(baseType))
                return false;

            var currentType = type;
            do
            {
                if (currentType != null && baseType != null)
                {
                    // For an open generic baseType, a type matches when its FullName contains the
                    // definition's name. For example, List<int> matches List<>.
                    if (baseType.IsGenericTypeDefinition && IsNotNull(currentType.FullName) && currentType.FullName.Contains(baseType.FullName))
                        return true;
                    if (currentType.BaseType != null && currentType.BaseType.FullName == baseType.FullName)
                        return true;
                    if (currentType.FullName == baseType.FullName)
                        return true;
                    // The walk ends after object, whose BaseType is null.
                    currentType = currentType.BaseType;
                }
            } while (currentType != null);
            return false;
        }

        /// <summary>
        /// Verifies if the object's type inherits from the base type
        /// </summary>
        /// <param name="obj">object instance to be verified</param>
        /// <param name="baseType">the basetype class reference.</param>
        /// <returns>True if object inherits from baseType, false otherwise</returns>
        public static bool Inherits(object obj, Type baseType)
        {
            if (IsNull(obj) | IsNull(baseType))
                return false;
            return Inherits(obj.GetType(), baseType);
        }

        /// <summary>
        /// Verifies if it is a boolean string
        /// </summary>
        /// <param name="value">value to be tested</param>
        /// <returns>True if it is a Boolean</returns>
        public static bool IsBoolean(string value)
        {
            if (IsNullOrEmpty(value))
                return false;
            try
            {
                // Boolean.Parse accepts only "True" or "False" in any case, with surrounding
                // whitespace; "1" and "yes" fail.
                Boolean.Parse(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Verifies if it is a date
        /// </summary>
        /// <param name="value">value to be tested</param>
        /// <returns>True if it is a date</returns>
        public static bool IsDateTime(string value)
        {
            if (IsNullOrEmpty(value))
                return false;
            try
            {
                DateTime temp;
                // Parsing uses the current culture, so the same string can pass on one machine and
                // fail on another.
                return DateTime.TryParse(value, out temp);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Verifies if it is a date
        /// </summary>
        /// <param name="value">value to be tested</param>
        /// <param name="format">the expected format</param>
        /// <returns>True if it is a date</returns>
        public static bool IsDateTime(string value, string format)
        {
            if (IsNullOrEmpty(value))
                return false;
            // An empty format falls back to culture-based parsing, not to a failure.
            if (IsNullOrEmpty(format))
                return IsDateTime(value);

            try
            {
                DateTime temp;
                // A null provider means the current culture. AssumeUniversal treats a value
                // without a zone as UTC; that affects only the discarded parse result.
                return DateTime.TryParseExact(value, format, null, System.Globalization.DateTimeStyles.AssumeUniversal, out temp);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Verifies if the specified object is DBNull.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified object is DBNull; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDBNull(object obj)
        {
            // Only an actual DBNull value returns true; null returns false.
            if (IsNotNull(obj) && obj is DBNull)
                return true;
            return false;
        }

        /// <summary>
        /// Verifies if the specified type is an interface.
        /// </summary>
        /// <param name="interfaceType">The interface type.</param>
        /// <returns>
        /// 	<c>true</c> if the specified type is an interface; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInterface(Type interfaceType)
        {
            if (IsNull(interfaceType))
                return false;
            return interfaceType.IsInterface;
        }

        /// <summary>
        /// Verifies if the specified object is not DBNull.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified object is not DBNull; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNotDBNull(object obj)
        {
            // null returns true; this is the exact negation of IsDBNull.
            if (IsNotNull(obj) && obj is DBNull)
                return false;
            return true;
        }

        /// <summary>
        /// Determines whether the specified object instance is not null.
        /// </summary>
        /// <param name="obj">The instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified object is not null; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNotNull(object obj)
        {
            return !IsNull(obj);
        }

        /// <summary>
        /// Determines whether the specified string is not null or empty.
        /// </summary>
        /// <param name="obj">The string.</param>
        /// <returns>
        /// 	<c>true</c> if the specified string is not null or empty; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNotNullOrEmpty(string obj)
        {
            return !IsNullOrEmpty(obj);
        }

        /// <summary>
        /// Determines whether the specified object instance is.
        /// </summary>
        /// <param name="obj">The instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified object is null; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNull(object obj)
        {
            // Uses the == operator on object, so this is a reference null check that ignores any
            // overloaded operator.
            if (obj == null)
                return true;
            return false;
        }

        /// <summary>
        /// Determines whether the specified string is null or empty.
        /// </summary>
        /// <param name="obj">The string.</param>
        /// <returns>
        /// 	<c>true</c> if the specified string is null or empty; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNullOrEmpty(string obj)
        {
            return string.IsNullOrEmpty(obj);
        }

        /// <summary>
        /// Verifies if it is a numeric value
        /// </summary>
        /// <param name="obj">value to be tested</param>
        /// <returns>True if it is a numeric value</returns>
        public static bool IsNumeric(string obj)
        {
            if (IsNullOrEmpty(obj))
                return false;

            try
            {
                double retNum;
                // TryParse uses the current culture with thousands separators allowed, so "1,000"
                // passes where ',' is the group separator.
                return Double.TryParse(obj, out retNum);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the specified number is positive.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified number is positive; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositive(int obj)
        {
            return obj > 0;
        }

        /// <summary>
        /// Determines whether the specified number is positive.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified number is positive; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositive(double obj)
        {
            return obj > 0;
        }

        /// <summary>
        /// Determines whether the specified number is positive.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified number is positive; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositive(long obj)
        {
            return obj > 0;
        }

        /// <summary>
        /// Determines whether the specified number is positive or equals to zero.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified number is positive or equals to zero; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositiveOrNull(int obj)
        {
            // Zero passes; any negative value fails.
            return obj >= 0;
        }

        /// <summary>
        /// Determines whether the specified number is positive or equals to zero.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified number is positive or equals to zero; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositiveOrNull(double obj)
        {
            // NaN fails, because NaN >= 0 is false.
            return obj >= 0;
        }

        /// <summary>
        /// Determines whether the specified number is positive or equals to zero.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if the specified number is positive or equals to zero; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositiveOrNull(long obj)
        {
            return obj >= 0;
        }

        /// <summary>
        /// Determines if the object is of the expecteType
        /// </summary>
        /// <param name="obj">The object instance</param>
        /// <param name="expectedType">The expected type to compare to the object type</param>
        /// <returns>True if the object is expectedType</returns>
        public static bool IsType(object obj, Type expectedType)
        {
            // Null for either argument returns false; it does not throw.
            if (IsNull(obj) | IsNull(expectedType))
                return false;
            return expectedType.IsAssignableFrom(obj.GetType());
        }

        /// <summary>
        /// Converts a string to an enum value
        /// </summary>
        /// <typeparam name="T">Enum to return</typeparam>
        /// <param name="enumValue">value of the enum to convert</param>
        /// <returns>The value of the enum type T, null if the string or the value specified doesn't exist</returns>
        public static T ToEnum<T>(string enumValue)
        {
            // An empty string throws, but an unknown name or a non-enum T returns default(T).
            // Parsing is case-sensitive, and numeric strings such as "5" are accepted even when no
            // member has that value.
            CheckIfNullOrEmpty(enumValue, "enumValue");
            try
            {
                return (T)Enum.Parse(typeof(T), enumValue);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Converts a string to an enum value
        /// </summary>
        /// <typeparam name="T">Enum to return</typeparam>
        /// <param name="enumValue">int value of the enum to convert</param>
        /// <returns>The value of the enum type T</returns>
        public static T ToEnum<T>(int enumValue)
        {
            // Any int is accepted, even one with no defined member. T must be an enum type, or
            // Enum.ToObject throws.
            return (T)Enum.ToObject(typeof(T), enumValue);
        }

        #endregion
    }
}
