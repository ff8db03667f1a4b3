// Stand-in for Entity Framework 6 with its SQL Server database, which can't run here (shared/BRIEF.md, Database):
// each table is one JSON file, App_Data/<set name>.json, read when a context is made; SaveChanges writes back what changed.
namespace System.Data.Entity
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Runtime.Serialization.Json;
    using System.Web.Hosting;

    public class DbContext : IDisposable
    {
        static readonly object TablesLock = new object();
        readonly List<DbSet> sets = new List<DbSet>();

        /// <summary>
        /// The name or connection string is ignored in this stub, unlike Entity Framework, which
        /// uses it to choose the database connection.
        /// </summary>
        public DbContext(string nameOrConnectionString)
        {
            lock (TablesLock)
                foreach (var property in GetType().GetProperties().Where(p => typeof(DbSet).IsAssignableFrom(p.PropertyType)))
                {
                    var set = (DbSet)Activator.CreateInstance(property.PropertyType, true);
                    set.Load(HostingEnvironment.MapPath("~/App_Data/" + property.Name + ".json"));
                    property.SetValue(this, set);
                    sets.Add(set);
                }
        }

        public virtual int SaveChanges()
        {
            lock (TablesLock)
                return sets.Sum(set => set.Save());
        }

        /// <summary>
        /// Dispose does nothing in this stub, unlike Entity Framework, which releases the context's
        /// connection and tracked state.
        /// </summary>
        public void Dispose() { }
    }

    public abstract class DbSet
    {
        internal abstract void Load(string file);
        internal abstract int Save();
    }

    public class DbSet<TEntity> : DbSet, IQueryable<TEntity> where TEntity : class
    {
        static readonly DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(List<TEntity>));
        static readonly PropertyInfo IdProperty = typeof(TEntity).GetProperty("Id");
        string file;
        List<TEntity> rows;
        Dictionary<TEntity, string> loaded;

        internal DbSet() { }

        public TEntity Add(TEntity entity)
        {
            rows.Add(entity);
            return entity;
        }

        public TEntity Remove(TEntity entity)
        {
            rows.Remove(entity);
            return entity;
        }

        internal override void Load(string file)
        {
            this.file = file;
            rows = Read();
            Snapshot();
        }

        // Rows read from the table again, so that what other contexts saved meanwhile stays; a new row takes the next Id.
        internal override int Save()
        {
            var changed = loaded.Keys.Where(row => !rows.Contains(row) || Json(row) != loaded[row]).ToList();
            var added = rows.Except(loaded.Keys).ToList();
            if (changed.Count + added.Count == 0)
                return 0;
            var table = Read();
            int next = table.Select(Id).DefaultIfEmpty().Max();
            table.RemoveAll(row => changed.Any(c => Id(c) == Id(row)));
            foreach (var row in added)
                IdProperty.SetValue(row, ++next);
            table.AddRange(rows.Intersect(changed).Concat(added));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Json(table.OrderBy(Id)));
            Snapshot();
            return changed.Count + added.Count;
        }

        List<TEntity> Read()
        {
            if (!File.Exists(file))
                return new List<TEntity>();
            using (var stream = File.OpenRead(file))
                return (List<TEntity>)Serializer.ReadObject(stream);
        }

        void Snapshot() => loaded = rows.ToDictionary(row => row, Json);

        static int Id(TEntity row) => (int)IdProperty.GetValue(row);

        static string Json(TEntity row) => Json(new[] { row });

        static string Json(IEnumerable<TEntity> table)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.WriteObject(stream, table.ToList());
                return Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Queries run in memory over the loaded list in this stub, unlike Entity Framework, which
        /// translates them to SQL.
        /// </summary>
        IQueryable<TEntity> Query => rows.AsQueryable();

        public Type ElementType => typeof(TEntity);

        public Expression Expression => Query.Expression;

        public IQueryProvider Provider => Query.Provider;

        public IEnumerator<TEntity> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
