/*
 * Builds an NHibernate session factory from the configuration file, embedded mappings and
 * attribute mappings, then prints the total freight of one employee's 1996 orders.
 */
using System;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Linq;
using NHibernate.Mapping.Attributes;
using System.Linq;

namespace NHibernateStudy {
    class Program {
        static void Main(string[] args) {

            //用反射获取程序集 
            System.Reflection.Assembly assembly = typeof(Program).Assembly;

            //将程序集添加到NHibernate的配置到Configuration实例
            //NHibernate会自动扫描程序集中添加了hbm.xml后缀名（NHibernate可以配置成其他后据民）的文件，
            //依次将这些hbm文件通过Configuration加载到程序中。
            Configuration configuration = new Configuration().Configure();

            // Adds the assembly's embedded mapping files plus the mappings HbmSerializer generates
            // from the Class, Property and related attributes, so both styles are loaded.
            configuration.AddAssembly(assembly).AddInputStream(HbmSerializer.Default.Serialize(assembly));

            //建立Session工厂，
            ISessionFactory sessionFactory = configuration.BuildSessionFactory();
            ISession session = sessionFactory.OpenSession();

            var q = from o in session.Query<Order>()
                    where o.Employee.ID == 9
                    where o.OrderDate >= new DateTime(1996, 1, 1) && o.OrderDate < new DateTime(1997, 1, 1)
                    select o;

            // The query runs here as one SQL aggregate; Sum yields null when no order matches.
            decimal? sum = q.Sum(o => o.Freight);
            Console.WriteLine(sum);

            session.Close();
            sessionFactory.Close();
        }
    }
}
