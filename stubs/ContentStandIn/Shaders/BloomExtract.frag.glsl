// Keeps what is brighter than BloomThreshold, rescaled to the full range.
uniform vec4 ps_uniforms_vec4[1];
uniform sampler2D TextureSampler;
varying vec4 vTexCoord0;

void main()
{
    vec4 c = texture2D(TextureSampler, vTexCoord0.xy);
    float threshold = ps_uniforms_vec4[0].x;
    gl_FragColor = clamp((c - threshold) / (1.0 - threshold), 0.0, 1.0);
}
