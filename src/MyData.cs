using System;
using System.Collections.Generic;

namespace lorvimex
{
    public class MyImageData1
    {
        public int m_imageId;
        public int m_wrMsgId;
        public byte[] m_image;

        public int m_action;

        public MyImageData1()
        {
            // A new record starts with zero ids, action 0 and no image.
            Clear();
        }

        public void Clear()
        {
            m_action = 0;
            m_image = null;
            m_imageId = 0;
            m_wrMsgId = 0;
        }

        /// <summary>
        /// Deep copy: the ids and action are copied by value and the image bytes go into a new
        /// array, so changing one record's buffer never changes the other. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public MyImageData1(MyImageData1 o)
        {

            m_action = o.m_action;
            m_imageId = o.m_imageId;
            m_wrMsgId = o.m_wrMsgId;

            // A null source image leaves m_image at its field default of null, since this
            // constructor does not call Clear.
            if (o.m_image != null)
            {
                m_image = new byte[o.m_image.Length];
                o.m_image.CopyTo(m_image, 0);
            }
        }
    }

    public class CompPers
    {

        /// <summary>
        /// Jednistveni boroj terbao  predstavljen u bazi
        /// </summary>
        public int m_compPersId;
        /// <summary>
        /// Tip firme: firma ili licna firma
        /// </summary>
        public int m_type;
        /// <summary>
        /// Da li je firma aktivna
        /// </summary>
        public bool m_isActive;
        /// <summary>
        /// User Id koji je kreirao firmu
        /// </summary>
        public int m_userId;
        /// <summary>
        /// company or person name
        /// </summary>
        public string m_name;
        /// <summary>
        /// Email
        /// </summary>
        public string m_email;
        /// <summary>
        /// url
        /// </summary>
        public string m_url;
        /// <summary>
        /// broj telefona
        /// </summary>
        public string m_phoneNo;
        /// <summary>
        /// broj za fax
        /// </summary>
        public string m_faxNo;
        /// <summary>
        /// drzava firme
        /// </summary>
        public int m_countryId;
        /// <summary>
        /// naziv drzave firme
        /// </summary>
        public string m_countryName;

        public int m_regionId;
        public string m_regionName;
        /// <summary>
        /// id grada firme
        /// </summary>
        public int m_townId;
        /// <summary>
        /// naziv grada firme
        /// </summary>
        public string m_townName;
        /// <summary>
        /// adresa firme 
        /// </summary>
        public string m_addr;
        /// <summary>
        /// standard id delatnosti
        /// </summary>
        public int m_industryStdId;
        /// <summary>
        /// naziv standarda delatnosti
        /// </summary>
        public string m_industryStdName;
        /// <summary>
        /// id delatnosti firme
        /// </summary>
        public int m_industryId;
        /// <summary>
        /// naziv delatnosti
        /// </summary>
        public string m_industryName;
        /// <summary>
        /// text, tj. opis firme
        /// </summary>
        public string m_text;
        /// <summary>
        /// kljucne reci firme
        /// </summary>
        public string m_keywords;
        /// <summary>
        /// datum kreiranja firme, konvertuje se u servis
        /// </summary>
        public string m_created;
        public byte[] m_image;
        /// <summary>
        /// Resets to defaults: ids become 0, every text field becomes "" rather than null, and the
        /// image becomes null.
        /// </summary>
        public void Clear()
        {
            m_addr = "";
            m_compPersId = 0;
            m_countryId = 0;
            m_countryName = "";

            m_userId = 0;
            m_email ="";
            m_faxNo = "";
            m_industryId = 0;
            m_industryName = "";
            m_industryStdId = 0;
            m_industryStdName = "";
            // A new or reset entry counts as active.
            m_isActive = true;
            m_keywords ="";
            m_name = "";
            m_phoneNo = "";

            m_regionId = 0;
            m_regionName = "";

            m_text = "";
            m_townId = 0;
            m_townName = "";
            // A new or reset entry gets type 1.
            m_type = 1;
            m_url = "";
            m_created = "";

            m_image = null;
        }

        public CompPers()
        {
            Clear();
        }

        /// <summary>
        /// Copy constructor. Strings are immutable, so sharing their references is enough, and only
        /// the image array is cloned. Text fields that are null in the source stay null here,
        /// unlike after Clear.
        /// </summary>
        public CompPers(CompPers o)
        {
            m_addr = o.m_addr;
            m_compPersId = o.m_compPersId;
            m_countryId = o.m_countryId;
            m_countryName = o.m_countryName;

            m_userId = o.m_userId;
            m_email = o.m_email;
            m_faxNo = o.m_faxNo;
            m_industryId = o.m_industryId;
            m_industryName = o.m_industryName;
            m_industryStdId = o.m_industryStdId;
            m_industryStdName = o.m_industryStdName;
            m_isActive = o.m_isActive;
            m_keywords = o.m_keywords;
            m_name = o.m_name;
            m_phoneNo = o.m_phoneNo;

            m_regionId = o.m_regionId;
            m_regionName = o.m_regionName;

            m_text = o.m_text;
            m_townId = o.m_townId;
            m_townName = o.m_townName;
            m_type = o.m_type;
            m_url = o.m_url;
            m_created = o.m_created;

            // Same rule as in MyImageData1: a null image stays null, otherwise the bytes are
            // cloned into a separate array.
            if (o.m_image != null)
            {
                m_image = new byte[o.m_image.Length];
                o.m_image.CopyTo(m_image, 0);
            }
        }
    }

    public class WorldMsg
    {
        public int m_wrMsgId;
        public bool m_isActive;
        /// <summary>
        /// User Id of the creator
        /// </summary>
        public int m_userId;
        public string m_created;
        /// <summary>
        /// The company or person the message is for
        /// </summary>
        public int m_customerId;
        public string m_customerName;
        public string m_customerEmail;
        public string m_customerPhoneNo;
        public int m_offerId;
        public string m_offer;
        public int m_lookForId;
        public string m_lookFor;
        public string m_text;
        /// <summary>
        /// First image of the message and the number of all its images
        /// </summary>
        public int m_imageId;
        public byte[] m_image;
        public int m_imageQnt;

        /// <summary>
        /// Resets to defaults as CompPers.Clear does: ids 0, texts "", no image, active.
        /// </summary>
        public void Clear()
        {
            m_wrMsgId = 0;
            m_isActive = true;
            m_userId = 0;
            m_created = "";
            m_customerId = 0;
            m_customerName = "";
            m_customerEmail = "";
            m_customerPhoneNo = "";
            m_offerId = 0;
            m_offer = "";
            m_lookForId = 0;
            m_lookFor = "";
            m_text = "";
            m_imageId = 0;
            m_image = null;
            m_imageQnt = 0;
        }

        public WorldMsg()
        {
            Clear();
        }

        public WorldMsg(WorldMsg o)
        {
            m_wrMsgId = o.m_wrMsgId;
            m_isActive = o.m_isActive;
            m_userId = o.m_userId;
            m_created = o.m_created;
            m_customerId = o.m_customerId;
            m_customerName = o.m_customerName;
            m_customerEmail = o.m_customerEmail;
            m_customerPhoneNo = o.m_customerPhoneNo;
            m_offerId = o.m_offerId;
            m_offer = o.m_offer;
            m_lookForId = o.m_lookForId;
            m_lookFor = o.m_lookFor;
            m_text = o.m_text;
            m_imageId = o.m_imageId;
            m_imageQnt = o.m_imageQnt;

            if (o.m_image != null)
            {
                m_image = new byte[o.m_image.Length];
                o.m_image.CopyTo(m_image, 0);
            }
        }
    }
}
