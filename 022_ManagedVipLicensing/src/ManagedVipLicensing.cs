/*
 * Wraps a native license object in a managed class: every query or action goes through the
 * unmanaged pointer to the native code, and the dispose pattern deletes that native object either
 * from Dispose or from the finalizer.
 */
using System;

namespace ManagedVipLicensing {
    public enum LicenseType
    {
        None,
        Evaluation,
        Full
    };

    public class SerialLicense : IDisposable
    {
        /// <summary>
        /// This class owns the native object; it is set to null once deleted, so later release
        /// calls do nothing.
        /// </summary>
        private unsafe CSerialLicense * m_Impl;

        private unsafe void ReleaseImpl() {
            if( m_Impl != null ) {
                Module1.delete((void*)m_Impl);
                m_Impl = null;
            }
        }

        private unsafe void FinalizeImpl() {
            if( m_Impl != null ) {
                Module1.delete((void*)m_Impl);
                m_Impl = null;
            }
        }

        /// <summary>
        /// Builds a new two-element array on every read, so a caller changing it does not affect
        /// later reads.
        /// </summary>
        public string[] getProductIdList { get {
                string[] ids = null;
                {
                    ids = new string[2];
                    ids[0] = "982";
                    ids[1] = "983";
                }
                string[] result = ids;
                return result;
            }
        }
        public unsafe int getDaysLeftInEval { get {
                int result = m_Impl->getDaysLeftInEval();
                return result;
            }
        }
        public unsafe int IsEvalCopy() {
            int result = m_Impl->IsEvalCopy();
            return result;
        }
        public unsafe bool IsProductLicensed() {
            bool result = m_Impl->IsProductLicensed();
            return result;
        }
        public unsafe bool IsProductSbsLicensed() {
            bool result = m_Impl->IsProductSbsLicensed();
            return result;
        }
        public unsafe void StartEval() {
            m_Impl->StartEval();
        }
        public unsafe void SetEvalDays(int days) {
            m_Impl->SetEvalDays(days);
        }
        public unsafe int DeleteLicense() {
            int result = m_Impl->DeleteLicense();
            return result;
        }
        public unsafe string GetLicenseSerialNumber() {
            // The string constructor copies the native characters up to the terminating null, so
            // the result stays valid after the native object is deleted.
            string result = new string(m_Impl->GetLicenseSerialNumber());
            return result;
        }

        /// <summary>
        /// Both paths delete the native object, because the garbage collector cannot free unmanaged
        /// memory.
        /// </summary>
        protected virtual void Dispose( bool disposing ) {
            if( disposing ) {
                ReleaseImpl();
            }
            else {
                FinalizeImpl();
            }
        }

        public void Dispose() {
            Dispose(true);
            // The native object is already deleted here, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        ~SerialLicense() {
            Dispose(false);
        }
    }
}
