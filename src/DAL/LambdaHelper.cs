/*
 * Each method returns an expression tree of the form p => p.Name op value over a parameter of type
 * T, with the member resolved by Expression.Property. The equality and time filters go through
 * Compare, which first converts the value to the property's type, while GetContains calls
 * string.Contains. True matches every row.
 */
using System;
using System.Linq.Expressions;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// Builds the filters that BasicBLL hands to BaseDAL, by property name. An unknown name throws.
    /// </summary>
    public static class LambdaHelper
    {
        public static Expression<Func<T, bool>> True<T>()
        {
            return p => true;
        }

        public static Expression<Func<T, bool>> CreateEqual<T>(string propertyName, object value)
        {
            return Compare<T>(propertyName, value, Expression.Equal);
        }

        /// <summary>
        /// The property at or after the time.
        /// </summary>
        public static Expression<Func<T, bool>> CreateCompareToLater<T>(string propertyName, DateTime value)
        {
            return Compare<T>(propertyName, value, Expression.GreaterThanOrEqual);
        }

        /// <summary>
        /// The property at or before the time.
        /// </summary>
        public static Expression<Func<T, bool>> CreateCompareToEarlier<T>(string propertyName, DateTime value)
        {
            return Compare<T>(propertyName, value, Expression.LessThanOrEqual);
        }

        public static Expression<Func<T, bool>> GetContains<T>(string propertyName, string value)
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.Property(p, propertyName);
            // The member must be a string, because the call is bound to string.Contains(string);
            // for any other property type Expression.Call throws.
            MethodCallExpression call = Expression.Call(member, typeof(string).GetMethod("Contains", new[] { typeof(string) }), Expression.Constant(value, typeof(string)));
            return Expression.Lambda<Func<T, bool>>(call, p);
        }

        private static Expression<Func<T, bool>> Compare<T>(string propertyName, object value, Func<Expression, Expression, BinaryExpression> compare)
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.Property(p, propertyName);
            // The value is converted to the underlying type and then given the property's own
            // type. So "5" compared with an int? property becomes a constant 5 of type int?, and
            // both operands of the comparison have the same type. A null value against a
            // non-nullable property fails at Expression.Constant.
            Type type = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
            object converted = value == null ? null : Convert.ChangeType(value, type);
            return Expression.Lambda<Func<T, bool>>(compare(member, Expression.Constant(converted, member.Type)), p);
        }
    }
}
