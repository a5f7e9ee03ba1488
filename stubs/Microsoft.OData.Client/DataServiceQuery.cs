// Stand-in for Microsoft.OData.Client's DataServiceQuery: an IQueryable that turns Where, Count,
// FirstOrDefault and enumeration into OData GET requests ($filter, $top, /$count).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json.Linq;

namespace Microsoft.OData.Client
{
    /// <summary>
    /// Only Where filters made of property-equals-value comparisons, Count and FirstOrDefault
    /// without a predicate, and plain enumeration are supported, and other operators such as
    /// OrderBy, Select or Skip throw NotSupportedException, while the real client translates them.
    /// </summary>
    public class DataServiceQuery<T> : IQueryable<T>, IQueryProvider
    {
        private readonly string _entitySetName;

        internal DataServiceQuery(DataServiceContext context, string entitySetName, Expression expression)
        {
            Context = context;
            _entitySetName = entitySetName;
            Expression = expression ?? Expression.Constant(this);
        }

        public DataServiceContext Context { get; }

        public Type ElementType => typeof(T);

        public Expression Expression { get; }

        public IQueryProvider Provider => this;

        public string GetKeyPath(string keyString)
        {
            return _entitySetName + "(" + keyString + ")";
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Query(Expression, null).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public IQueryable CreateQuery(Expression expression)
        {
            return CreateQuery<T>(expression);
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            // Projections to another element type are refused, whereas the real client turns
            // Select into a $select query.
            if (typeof(TElement) != typeof(T))
            {
                throw new NotSupportedException("Only queries over " + typeof(T).Name + " are supported.");
            }

            return (IQueryable<TElement>)(object)new DataServiceQuery<T>(Context, _entitySetName, expression);
        }

        public object Execute(Expression expression)
        {
            return Execute<object>(expression);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            var call = expression as MethodCallExpression;
            switch (call?.Method.Name)
            {
                case "Count" when call.Arguments.Count == 1:
                    var filter = BuildFilter(call.Arguments[0]);
                    var count = Context.Get(_entitySetName + "/$count" + (filter == null ? "" : "?$filter=" + Uri.EscapeDataString(filter)));
                    return (TResult)(object)int.Parse(count.Trim().TrimStart('\uFEFF'));
                case "FirstOrDefault" when call.Arguments.Count == 1:
                    return (TResult)(object)Query(call.Arguments[0], 1).FirstOrDefault();
                default:
                    throw new NotSupportedException("Unsupported query: " + expression);
            }
        }

        private List<T> Query(Expression expression, int? top)
        {
            var options = new List<string>();
            var filter = BuildFilter(expression);
            if (filter != null)
            {
                options.Add("$filter=" + Uri.EscapeDataString(filter));
            }

            if (top != null)
            {
                options.Add("$top=" + top);
            }

            var body = Context.Get(_entitySetName + (options.Count > 0 ? "?" + string.Join("&", options) : ""));
            // Each call sends a fresh request and returns new objects, with none of the entity
            // tracking the real context keeps.
            return JObject.Parse(body)["value"].ToObject<List<T>>();
        }

        /// <summary>Joins the Where clauses of a query into one $filter, or null when there are none.</summary>
        private string BuildFilter(Expression expression)
        {
            var clauses = new List<string>();
            while (expression is MethodCallExpression call && call.Method.Name == "Where")
            {
                var lambda = (LambdaExpression)StripQuotes(call.Arguments[1]);
                clauses.Insert(0, Translate(lambda.Body, lambda.Parameters[0]));
                expression = call.Arguments[0];
            }

            if (!(expression is ConstantExpression))
            {
                throw new NotSupportedException("Unsupported query: " + expression);
            }

            return clauses.Count == 0 ? null : string.Join(" and ", clauses);
        }

        private static Expression StripQuotes(Expression e)
        {
            while (e.NodeType == ExpressionType.Quote || e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked)
            {
                e = ((UnaryExpression)e).Operand;
            }

            return e;
        }

        private static string Translate(Expression e, ParameterExpression parameter)
        {
            var stripped = StripQuotes(e);
            if (stripped is MemberExpression member && member.Expression == parameter)
            {
                return member.Member.Name;
            }

            if (!UsesParameter(stripped, parameter))
            {
                return DataServiceContext.FormatLiteral(Expression.Lambda(e).Compile().DynamicInvoke());
            }

            switch (stripped)
            {
                // Equality is the only operator translated, so comparisons such as != or < and
                // method calls throw here, unlike the real client's $filter translation.
                case BinaryExpression b when b.NodeType == ExpressionType.Equal:
                    return Translate(b.Left, parameter) + " eq " + Translate(b.Right, parameter);
                default:
                    throw new NotSupportedException("Unsupported filter: " + e);
            }
        }

        private static bool UsesParameter(Expression e, ParameterExpression parameter)
        {
            var finder = new ParameterFinder(parameter);
            finder.Visit(e);
            return finder.Found;
        }

        private class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _parameter;

            public ParameterFinder(ParameterExpression parameter)
            {
                _parameter = parameter;
            }

            public bool Found { get; private set; }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found |= node == _parameter;
                return node;
            }
        }
    }
}
