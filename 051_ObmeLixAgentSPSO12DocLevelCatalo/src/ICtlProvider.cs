/*
 * Defines the callbacks catalog nodes use to expand themselves: one children method and one
 * property method per node type. Each receives the node and the arg object the provider attached
 * when it created that node. The provider therefore decides what every arg holds and must cast it
 * back consistently. Two root overloads start the tree, and two list-field methods serve field
 * parsing.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;

    public interface ICtlProvider
    {
        List<CtlObject> GetRootObjects(CtlObject parent);
        List<CtlObject> GetRootObjects(CtlObject parent, Guid dbContentID);
        List<CtlObject> GetFarmChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetServiceChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetServiceInstanceChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetApplicationChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetDatabaseChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetSiteChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetWebChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetListChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetFolderChilds(CtlObject curCtlObj, object arg);
        List<CtlObject> GetFileChilds(CtlObject curCtlObj, object arg);

        #region Properties
        CtlProperty GetFarmProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetServiceProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetServiceInstanceProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetApplicationProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetDatabaseProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetSiteProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetWebProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetListProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetFolderProperty(CtlObject curCtlObj, object arg);
        CtlProperty GetFileProperty(CtlObject curCtlObj, object arg);
        #endregion

        /// <summary>
        /// Returns the raw fields string that CtlList parses into its field-column map.
        /// </summary>
        string GetListFieldsString(CtlObject curCtlObj, object arg);
        IDictionary<string, object> GetListItemFieldsValue(CtlObject curCtlObj, object arg);
    }
}
