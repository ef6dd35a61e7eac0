using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace SYTAREX.UI.Plastic
{
    [System.ComponentModel.Design.Serialization.DesignerSerializer("System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class sytarexPlasticDescriptionButtonDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        #region " ActionLists "

        public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
        {
            get
            {
                System.ComponentModel.Design.DesignerActionListCollection TBActionListCollection = new System.ComponentModel.Design.DesignerActionListCollection();

                TBActionListCollection.Add(new sytarexPlasticDescriptionButtonActionList(this, this.Component));

                return TBActionListCollection;
            }
        }

        #endregion

    }

    class sytarexPlasticDescriptionButtonActionList : DesignerActionList
    {

        #region Contructor "

        public sytarexPlasticDescriptionButtonActionList(System.ComponentModel.IComponent component) : base(component)
        {
            DictionaryService = (System.ComponentModel.Design.IDictionaryService)GetService(typeof(System.ComponentModel.Design.IDictionaryService));
            this.AutoShow = true;
        }

        public sytarexPlasticDescriptionButtonActionList(System.Windows.Forms.Design.ControlDesigner designer, System.ComponentModel.IComponent component) : base(component)
        {
            DictionaryService = (System.ComponentModel.Design.IDictionaryService)GetService(typeof(System.ComponentModel.Design.IDictionaryService));
            this.AutoShow = true;
        }

        #endregion

        #region " Fields "

        private System.ComponentModel.Design.IDictionaryService _DictionaryService;

        #endregion

        #region " Methods "

        public System.ComponentModel.Design.IDictionaryService DictionaryService
        {
            get
            {
                return _DictionaryService;
            }
            set
            {
                _DictionaryService = value;
            }
        }


        #endregion

    }
}
