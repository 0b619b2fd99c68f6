/*
 * Declares a stored object: its Id, its Type, its serialized XML form and its set of indexed
 * property rows.
 */
using System;
using System.Xml.Linq;
using System.Data.Linq;

namespace Bootcamp.Portal.DataAccessEntities
{
    public interface IPortalBusinessObjectsStore
    {
        System.Guid Id { get; set; }

        EntitySet<PortalBusinessObjectDetail> PortalBusinessObjectDetails { get; set; }

        XElement SerializedData { get; set; }

        int Type { get; set; }
    }
}
