/*
 * Maps orders with a nullable date and freight, plus links to a customer and an employee.
 */
using NHibernate.Mapping.Attributes;

namespace NHibernateStudy {
    [Class(Table = "Orders",
        NameType = typeof(Order))]
    public class Order : DomainModel {
        [Id(Name = "ID", Column = "OrderID")]
        [Generator(1, Class = "native")]
        public virtual int ID { get; set; }
        [Property]
        public virtual System.DateTime? OrderDate { get; set; }
        [Property]
        public virtual decimal? Freight { get; set; }
        [Property]
        public virtual int EmployeeID { get; set; }
        [ManyToOne(Column = "CustomerID")]
        public virtual Customer Customer { get; set; }
        /// <summary>
        /// Shares the EmployeeID column with the EmployeeID property; with insert and update off,
        /// only that property writes the column, and the employee is loaded by a separate select.
        /// </summary>
        [ManyToOne(Column = "EmployeeID", Fetch = FetchMode.Select, Insert = false, Update = false)]
        public virtual Employee Employee { get; set; }

        public override string ToString() {
            return this.ID.ToString();
        }
    }
}
