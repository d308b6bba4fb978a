// Stand-in for the PagedList package: one page of a query, counted and cut in the database.
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    public interface IPagedList
    {
        int PageNumber { get; }
        int PageCount { get; }
        bool HasPreviousPage { get; }
        bool HasNextPage { get; }
    }

    public interface IPagedList<T> : IPagedList, IEnumerable<T>
    {
    }

    public class PagedList<T> : List<T>, IPagedList<T>
    {
        /// <summary>
        /// Unlike PagedList, which throws ArgumentOutOfRangeException for a page number or size
        /// below 1, nothing is checked here.
        /// </summary>
        public PagedList(IQueryable<T> query, int pageNumber, int pageSize)
        {
            PageNumber = pageNumber;
            PageCount = (query.Count() + pageSize - 1) / pageSize;
            AddRange(query.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList());
        }

        public int PageNumber { get; private set; }
        public int PageCount { get; private set; }
        public bool HasPreviousPage { get { return PageNumber > 1; } }
        public bool HasNextPage { get { return PageNumber < PageCount; } }
    }

    public static class PagedListExtensions
    {
        public static IPagedList<T> ToPagedList<T>(this IQueryable<T> query, int pageNumber, int pageSize)
        {
            return new PagedList<T>(query, pageNumber, pageSize);
        }
    }
}
