/*
 * Tests seed the database with raw Npgsql statements and then check the program in two ways. One
 * runs its entry point and reads the console output. The other builds a session factory from the
 * assembly's mappings plus the attribute serializer's XML and compares the loaded entities'
 * ToString results. Each database test truncates Orders, Customers and Employees first, so no test
 * depends on rows left by another.
 */
using System;
using System.IO;
using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping.Attributes;
using NHibernateStudy;
using Npgsql;
using Xunit;

/// <summary>
/// Runs the program and its mappings against the database of hibernate.cfg.xml, whose tables each
/// test clears; the tests share one class so that they never run at the same time.
/// </summary>
public class NorthwindTests {
    /// <summary>
    /// Read from hibernate.cfg.xml through Configure, so the raw SQL reaches the same database that
    /// NHibernate sessions use.
    /// </summary>
    private static readonly string ConnectionString =
        new Configuration().Configure().GetProperty(NHibernate.Cfg.Environment.ConnectionString);

    private static void Execute(string sql, params object[] values) {
        using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString)) {
            connection.Open();
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection)) {
                foreach (object value in values) {
                    // Npgsql binds $1, $2 and so on in the order of the values; null becomes
                    // DBNull.Value so a missing date or freight is stored as SQL NULL.
                    command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
                }
                command.ExecuteNonQuery();
            }
        }
    }

    private static void InsertOrder(int id, int employeeId, DateTime? orderDate, decimal? freight) {
        // Every seeded order belongs to customer VINET.
        Execute("INSERT INTO Orders (OrderID, CustomerID, EmployeeID, OrderDate, Freight) VALUES ($1, $2, $3, $4, $5)",
            id, "VINET", employeeId, orderDate, freight);
    }

    [Fact]
    public void MainPrintsFreightOfEmployee9In1996() {
        // Expected 44.99 is 1.00 + 32.38 + 11.61 from orders 1 to 3, which covers both ends of
        // 1996 including the evening of December 31. Null freight adds nothing, while 1997, a null
        // date and employee 5 are left out.
        Execute("TRUNCATE Orders, Customers, Employees");
        InsertOrder(1, 9, new DateTime(1996, 1, 1), 1.00m);
        InsertOrder(2, 9, new DateTime(1996, 7, 4), 32.38m);
        InsertOrder(3, 9, new DateTime(1996, 12, 31, 18, 0, 0), 11.61m);
        InsertOrder(4, 9, new DateTime(1996, 8, 1), null);
        InsertOrder(5, 9, new DateTime(1997, 1, 1), 65.83m);
        InsertOrder(6, 9, null, 100m);
        InsertOrder(7, 5, new DateTime(1996, 7, 8), 41.34m);

        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            // Main is invoked with an empty argument array; the finally block restores the console
            // even when Main throws.
            typeof(Order).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        } finally {
            Console.SetOut(console);
        }
        // decimal.Parse tolerates surrounding whitespace such as a trailing newline, but the
        // output must hold only the number.
        Assert.Equal(44.99m, decimal.Parse(output.ToString()));
    }

    [Fact]
    public void OrderLoadsWithItsCustomerEmployeeAndEmployeeView() {
        Execute("TRUNCATE Orders, Customers, Employees");
        Execute("INSERT INTO Customers (CustomerID, CompanyName, ContactName) VALUES ($1, $2, $3)",
            "VINET", "Vins et alcools Chevalier", "Paul Henriot");
        Execute("INSERT INTO Employees (EmployeeID, FirstName, LastName, Title) VALUES ($1, $2, $3, $4)",
            9, "Anne", "Dodsworth", "Sales Representative");
        InsertOrder(10248, 9, new DateTime(1996, 7, 4), 32.38m);

        Assembly assembly = typeof(Order).Assembly;
        Configuration configuration = new Configuration().Configure();
        // The mappings come from two places: the assembly's embedded mapping resources and the XML
        // the attribute serializer writes.
        configuration.AddAssembly(assembly).AddInputStream(HbmSerializer.Default.Serialize(assembly));
        using (ISessionFactory sessionFactory = configuration.BuildSessionFactory())
        using (ISession session = sessionFactory.OpenSession()) {
            Order order = session.Get<Order>(10248);
            Assert.Equal("10248", order.ToString());
            // Company and contact name are joined with no separator.
            Assert.Equal("Vins et alcools ChevalierPaul Henriot", order.Customer.ToString());
            Assert.Equal("Anne Dodsworth", order.Employee.ToString());
            Assert.Equal("Sales Representative", order.Employee.Title);
            Assert.Equal("Anne Dodsworth", session.Get<EmployeeView>(order.Employee.ID).ToString());
        }
    }

    [Fact]
    public void ToStringAddsNothingForNullParts() {
        Assert.Equal("Paul Henriot", new Customer { ContactName = "Paul Henriot" }.ToString());
        // An employee with no names yields a single space, the separator between first and last
        // name.
        Assert.Equal(" ", new Employee().ToString());
        Assert.Null(new EmployeeView().ToString());
    }
}
