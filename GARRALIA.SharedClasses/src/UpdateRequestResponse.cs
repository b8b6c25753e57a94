/*
 * Holds the outcome of an update request: status values, a message for display, the PCB issue and
 * the list of images to apply. It is a plain container with no logic linking its fields, so
 * isValid is not derived from statusCode.
 */
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class UpdateRequestResponse
    {
        private int m_id;
        private string m_statusCode;
        private bool m_isValid;
        private string m_statusText;
        private string m_friendlyMessage;
        /// <summary>
        /// Starts as an empty list so images can be added without a null check; the setter can
        /// replace it with any list, including null.
        /// </summary>
        private List<UpdateImage> m_updateImages = new List<UpdateImage>();
        private int m_pcbIssue;
        public UpdateRequestResponse()
        {
        }

        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string statusCode
        {
            get { return m_statusCode; }
            set { m_statusCode = value; }
        }

        public bool isValid
        {
            get { return m_isValid; }
            set { m_isValid = value; }
        }

        public string statusText
        {
            get { return m_statusText; }
            set { m_statusText = value; }
        }

        public string friendlyMessage
        {
            get { return m_friendlyMessage; }
            set { m_friendlyMessage = value; }
        }

        public List<UpdateImage> updateImages
        {
            get { return m_updateImages; }
            set { m_updateImages = value; }
        }

        public int pcbIssue
        {
            get { return m_pcbIssue; }
            set { m_pcbIssue = value; }
        }

    }
}
